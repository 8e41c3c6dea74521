/*
 * Checks the game's rules on a loaded level: combo scoring and its timeout, star thresholds and
 * saved high scores, the win when time runs out, tilt-driven speed, dumping, dropping held debris,
 * and a held powerup blocked by an obstacle. Each test loads a scene, drives it through the base
 * class helpers (Load, Move, Program.Hold, Engine.Frame), then checks the score, PlayerPrefs or
 * physics state.
 */
using UnityEngine;
using Xunit;

// The rules that the game's features rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void TheComboGrowsIsCappedAtTenAndEndsTwoSecondsAfterADump()
    {
        Load("Level1");
        Dumpster dumpster = Find<Dumpster>("Dumpster");
        // Eleven combos with the step capped at ten give 10 × (55 + 10) = 650.
        for (int i = 0; i < 11; i++) dumpster.StartCoroutine("Combo");
        Assert.Equal(10 * (1 + 2 + 3 + 4 + 5 + 6 + 7 + 8 + 9 + 10 + 10), Game.PlayerScore);
        foreach (string word in new[] { "Actionwordspecial1", "Actionwordspecial2", "Actionwordspecial3", "Combo10" })
            Assert.NotNull(GameObject.Find(word + "(Clone)"));
        // After 2.1 seconds the combo has ended, so the next dump scores 10; dumps 1.5 and 1
        // second apart keep the combo going at 20 and then 30.
        Program.Hold(Vector2.zero, 2.1f);
        Dump();
        Program.Hold(Vector2.zero, 1.5f);
        Dump();
        Program.Hold(Vector2.zero, 1f);
        Dump();
        Assert.Equal(650 + 10 + 20 + 30, Game.PlayerScore);
    }

    /// <summary>
    /// Picks up the first debris, touches the dumpster to the player to dump it, then moves the
    /// dumpster far away so the next call touches it afresh.
    /// </summary>
    static void Dump()
    {
        Move(Debris[0], Player.position);
        Move(GameObject.Find("Dumpster"), Player.position);
        Move(GameObject.Find("Dumpster"), new Vector2(20f, -20f));
    }

    [Fact]
    public void StarsFollowTheThresholdsAndTheHighScoreIsKeptUntilBeaten()
    {
        // Pairs of debris left and expected stars: 4 gives 0, 3 gives 1, 1 gives 2 and 0 gives 3.
        foreach ((int left, int stars) in new[] { (4, 0), (3, 1), (1, 2), (0, 3) })
        {
            Load("Level1");
            Game.DebrisToCollect = left;
            Game.CheckAndUpdateHighScore();
            Assert.Equal(stars, PlayerPrefs.GetInt("ResultNumStars"));
            Assert.Equal(stars, PlayerPrefs.GetInt("Level1StarPref"));
        }
        // Seeds a best score of 50, so 40 is saved as the last score but leaves the best
        // unchanged, and 60 then replaces it.
        PlayerPrefs.SetInt("Level2ScorePref", 50);
        Load("Level2");
        Game.PlayerScore = 40;
        Game.CheckAndUpdateHighScore();
        Assert.Equal(40, PlayerPrefs.GetInt("Level2Score"));
        Assert.Equal(50, PlayerPrefs.GetInt("Level2ScorePref"));
        Game.PlayerScore = 60;
        Game.CheckAndUpdateHighScore();
        Assert.Equal(60, PlayerPrefs.GetInt("Level2ScorePref"));
    }

    [Fact]
    public void AtZeroTheLevelIsWonWithFewEnoughDebrisLeft()
    {
        Load("Level3");
        Game.DebrisToCollect = 3;
        // Holding for 31 seconds runs the level clock out, and three debris left still wins with
        // one star.
        Program.Hold(Vector2.zero, 31f);
        Assert.Equal("Win_Screen3", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("ResultNumStars"));
    }

    [Fact]
    public void TheTiltThresholdAndTheLoadHeldSetTheSpeed()
    {
        Load("Level1");
        Rigidbody2D body = Find<Rigidbody2D>("Player");
        Player2DController controller = Find<Player2DController>("Player");
        Vector2 start = Player.position;
        // A tilt of (0.4, -0.4) is under the threshold and leaves the player in place, while 0.5
        // gives a velocity of 2.5.
        Program.Hold(new Vector2(0.4f, -0.4f), 0.5f);
        Assert.Equal(start, (Vector2)Player.position);
        Program.Hold(new Vector2(0.5f, 0f), 0.1f);
        Assert.Equal(new Vector2(2.5f, 0f), body.velocity);
        Move(Debris[0], Player.position);
        // With one piece held, a slow ratio of 1 gives a speed of 4 at full tilt, and a ratio of
        // 10 gives 1.
        controller.m_slowRatio = 1f;
        Program.Hold(new Vector2(1f, 0f), 0.1f);
        Assert.Equal(new Vector2(4f, 0f), body.velocity);
        controller.m_slowRatio = 10f;
        Program.Hold(new Vector2(1f, 0f), 0.1f);
        Assert.Equal(new Vector2(1f, 0f), body.velocity);
    }

    [Fact]
    public void DebrisNotHeldScoresNothingAtTheDumpster()
    {
        Load("Level1");
        // The dumpster touches a player who holds nothing, so the score and both debris counts
        // stay at their starting values.
        Move(GameObject.Find("Dumpster"), new Vector2(4f, 0f));
        Engine.Frame();
        Assert.Equal(0, Game.PlayerScore);
        Assert.Equal(6, Game.DebrisToCollect);
        Assert.Equal(6, Debris.Length);
    }

    [Fact]
    public void AHeldPieceThatLeavesTheHolderIsDropped()
    {
        Load("Level1");
        GameObject piece = Debris[0];
        Move(piece, Player.position);
        Assert.True(piece.GetComponent<Debris>().IsHeldByPlayer());
        // Moving the piece far outside the holder drops it, and the holder radius is back at 1.5.
        Move(piece, new Vector2(20f, 20f));
        Assert.False(piece.GetComponent<Debris>().IsHeldByPlayer());
        Assert.Equal(0, DebrisHolder.GetNumOfDebrisHeld());
        Assert.Equal(1.5f, Find<CircleCollider2D>("DebrisHolder").radius);
    }

    [Fact]
    public void AHeldPowerupPushedIntoAnObstacleStopsForwardMotion()
    {
        Load("Level1");
        Move(GameObject.Find("MagnetPowerup"), Player.position);
        // The obstacle is placed 1.2 units right of the player; pushing right for a second moves x
        // by at most 0.3, while pushing left still moves freely past -1.
        Move(GameObject.Find("Obstacle"), new Vector2(1.2f, Player.position.y));
        Program.Hold(new Vector2(1f, 0f), 1f);
        Assert.InRange(Player.position.x, 0f, 0.3f);
        Program.Hold(new Vector2(-1f, 0f), 0.5f);
        Assert.True(Player.position.x < -1f);
    }
}

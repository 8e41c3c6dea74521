using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short test for each thing the game does, through the example's layouts and input.
public class FeatureTests : GameTest
{
    [Fact]
    public void JoystickTiltMovesAndTurnsThePlayerAndRaisesThePull()
    {
        Load("Level1");
        PointEffector2D pull = Find<PointEffector2D>("DebrisHolder");
        float y = Player.position.y;
        Program.Hold(new Vector2(1f, 0f), 0.5f);
        Assert.InRange(Player.position.x, 2.3f, 2.5f);
        Assert.Equal(y, Player.position.y);
        Assert.InRange(Player.eulerAngles.z, -45f, -40f);
        Assert.Equal(-1060f, pull.forceMagnitude);
        Program.Hold(Vector2.zero, 0.1f);
        Assert.Equal(-60f, pull.forceMagnitude);
    }

    [Fact]
    public void DebrisTouchedByTheHolderIsHeldAndFollowsThePlayer()
    {
        Load("Level1");
        Program.Hold(new Vector2(1f, 0f), 0.6f);
        Assert.Equal(2, Debris.Count(d => d.GetComponent<Debris>().IsHeldByPlayer()));
        Assert.Equal(2, DebrisHolder.GetNumOfDebrisHeld());
        Assert.Equal(2.5f, Find<CircleCollider2D>("DebrisHolder").radius);
        Program.Hold(new Vector2(0f, -1f), 1f);
        Assert.All(Debris.Where(d => d.GetComponent<Debris>().IsHeldByPlayer()),
            d => Assert.InRange(Vector2.Distance(d.transform.position, Player.position), 0f, 2.5f));
        Assert.Equal(2, DebrisHolder.GetNumOfDebrisHeld());
    }

    [Fact]
    public void HeldDebrisDumpedScoresWithComboAndShrinksTheHolder()
    {
        Load("Level1");
        Program.Hold(new Vector2(1f, 0f), 0.6f);
        Program.Hold(new Vector2(-0.4f, -1f), 1.5f);
        Assert.Equal(30, Game.PlayerScore);
        Assert.Equal(4, Game.DebrisToCollect);
        Assert.Equal(4, Game.debrisExistNum);
        Assert.Equal(4, Debris.Length);
        Assert.Equal(0, DebrisHolder.GetNumOfDebrisHeld());
        Assert.Equal(1.5f, Find<CircleCollider2D>("DebrisHolder").radius);
        Assert.Contains("sound: Dump", output.ToString());
        Assert.Contains(Object.FindObjectsOfType<SpriteRenderer>(), s => s.gameObject.name.StartsWith("Actionword"));
        Assert.NotNull(GameObject.Find("Combo2(Clone)"));
    }

    [Fact]
    public void APowerupOrAnEnemyAtTheDumpsterIsDestroyed()
    {
        Load("Level1");
        Move(GameObject.Find("MagnetPowerup"), Vector2.zero);
        Assert.NotNull(GameObject.Find("Magnet Powerup"));
        Move(GameObject.Find("Dumpster"), Vector2.zero);
        Engine.Frame();
        Assert.Null(GameObject.Find("MagnetPowerup"));
        Assert.Null(GameObject.Find("Magnet Powerup"));
        Move(GameObject.Find("Dumpster"), new Vector2(-9f, -9f));
        Engine.Frame();
        Assert.Null(GameObject.Find("Enemy"));
        Assert.Equal(2, Object.FindObjectsOfType<SpriteRenderer>().Count(s => s.gameObject.name.StartsWith("Actionword")));
        Assert.Equal(0, Game.PlayerScore);
    }

    [Fact]
    public void TheMagnetAttachedToTheHolderPullsInDebrisUntilItLeaves()
    {
        Load("Level1");
        Move(GameObject.Find("MagnetPowerup"), Vector2.zero);
        GameObject magnet = GameObject.Find("Magnet Powerup");
        Assert.Same(GameObject.Find("DebrisHolder").transform, magnet.transform.parent);
        Assert.Equal(10f, magnet.GetComponent<CircleCollider2D>().radius);
        Assert.True(magnet.GetComponent<CircleCollider2D>().isTrigger);
        Assert.Equal(-150f, magnet.GetComponent<PointEffector2D>().forceMagnitude);
        Assert.Contains("sound: Magnet", output.ToString());
        Program.Hold(Vector2.zero, 3f);
        Assert.Equal(6, DebrisHolder.GetNumOfDebrisHeld());
        Move(GameObject.Find("MagnetPowerup"), new Vector2(40f, 40f));
        Engine.Frame();
        Assert.Null(GameObject.Find("Magnet Powerup"));
        Move(GameObject.Find("MagnetPowerup"), Player.position);
        Assert.Equal(-150f, GameObject.Find("Magnet Powerup").GetComponent<PointEffector2D>().forceMagnitude);
    }

    [Fact]
    public void TheTimerCountsDownBeepsFlashesAndLosesAtZero()
    {
        Load("Level1");
        Program.Hold(Vector2.zero, 1f);
        Assert.Equal(29, Game.SecondsLeft);
        Program.Hold(Vector2.zero, 24f);
        Assert.Equal(5, Game.SecondsLeft);
        Assert.Single(output.ToString().Split('\n'), l => l.Trim() == "sound: TimerBeep");
        Program.Hold(Vector2.zero, 0.3f);
        Assert.True(Find<Text>("TimerText").color.g < 0.9f);
        Program.Hold(Vector2.zero, 6f);
        Assert.Equal("Lose_Screen1", Scene);
    }

    [Fact]
    public void AWonLevelSavesScoreHighScoreAndStarsForTheNextRun()
    {
        Load("Level1");
        foreach ((float x, float y, float s) in new[] { (1f, 0f, 0.6f), (-0.4f, -1f, 1.6f), (-0.45f, 0.9f, 1.6f), (0.45f, -0.9f, 1.6f), (0.1f, 1f, 2.6f), (0f, -1f, 2.6f) })
            Program.Hold(new Vector2(x, y), s);
        Program.Hold(Vector2.zero, 1f);
        Assert.Equal("Win_Screen1", Scene);
        string saved = System.IO.File.ReadAllText(prefsFile);
        Assert.Contains("Level1Score=90", saved);
        Assert.Contains("Level1ScorePref=90", saved);
        Assert.Contains("ResultNumStars=3", saved);
    }

    [Fact]
    public void TheHudDumpsterStepsWithTheShareLeftAndWinsAtNothing()
    {
        Load("Level1");
        Engine.Frame();
        Game.DebrisToCollect = 5;
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Debris10Percent"));
        Assert.NotNull(GameObject.Find("dumpsterGlow"));
        Run(0.3f);
        Assert.Null(GameObject.Find("dumpsterGlow"));
        Assert.Null(GameObject.Find("Debris20Percent"));
        Game.DebrisToCollect = 3;
        Run(0.2f);
        Assert.NotNull(GameObject.Find("Debris50Percent"));
        Assert.Null(GameObject.Find("Debris60Percent"));
        Game.DebrisToCollect = 0;
        Run(0.2f);
        Assert.Equal("Win_Screen1", Scene);
    }

    [Fact]
    public void PauseStopsTimeAndSoundUntilPressedAgain()
    {
        Load("Level1");
        Program.Hold(Vector2.zero, 0.5f);
        PauseButton pause = Find<PauseButton>("PauseButton");
        pause.ButtonPress();
        Program.Hold(new Vector2(1f, 0f), 3f);
        Assert.Equal(30, Game.SecondsLeft);
        Assert.Equal(0f, Player.position.x);
        Assert.NotNull(GameObject.Find("PauseOverlay"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Find<AudioSource>("MusicPlayer").mute);
        pause.ButtonPress();
        Program.Hold(new Vector2(1f, 0f), 0.6f);
        Assert.Equal(29, Game.SecondsLeft);
        Assert.True(Player.position.x > 2f);
        Assert.Null(GameObject.Find("PauseOverlay"));
        Assert.False(Find<AudioSource>("MusicPlayer").mute);
    }

    [Fact]
    public void SoundMusicAndJoystickPreferencesApply()
    {
        PlayerPrefs.SetInt("SoundPref", 1);
        PlayerPrefs.SetInt("MusicPref", 1);
        PlayerPrefs.SetString("controlPref", "left");
        Load("Level1");
        Program.Hold(new Vector2(1f, 0f), 0.6f);
        Program.Hold(new Vector2(-0.4f, -1f), 1.5f);
        Assert.Equal(30, Game.PlayerScore);
        Assert.Equal(new Vector2(-124f, 10f), Find<RectTransform>("Joystick").anchoredPosition);
        Assert.DoesNotContain("sound: Music", output.ToString());
        Assert.DoesNotContain("sound: Dump", output.ToString());

        PlayerPrefs.SetString("controlPref", "");
        PlayerPrefs.SetInt("MusicPref", 0);
        Load("Menu");
        Assert.Equal("middle", PlayerPrefs.GetString("controlPref"));
        Assert.NotNull(GameObject.Find("MusicCheck"));
        Assert.Null(GameObject.Find("SoundCheck"));
    }

    [Fact]
    public void ResultScreensShowScoresAndStars()
    {
        PlayerPrefs.SetInt("Level2Score", 70);
        PlayerPrefs.SetInt("Level2ScorePref", 120);
        PlayerPrefs.SetInt("ResultNumStars", 2);
        Load("Win_Screen2");
        Assert.Equal("Score\n 70", Find<Text>("ScoreText").text);
        Assert.Equal("High Score\n 120", Find<Text>("HighScoreText").text);
        Assert.Equal(new[] { "Star1", "Star2" }, Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.gameObject.name));
        Assert.Equal(2, PlayerPrefs.GetInt("Level2StarPref"));
        PlayerPrefs.SetInt("ResultNumStars", 1);
        Load("Win_Screen2");
        Assert.Equal(2, PlayerPrefs.GetInt("Level2StarPref"));

        PlayerPrefs.SetInt("Level3Score", 30);
        Load("Lose_Screen3");
        Assert.Equal("Score\n 30", Find<Text>("ScoreText").text);
    }

    [Fact]
    public void LevelSelectShowsEachLevelsHighScoreAndStars()
    {
        PlayerPrefs.SetInt("Level1ScorePref", 90);
        PlayerPrefs.SetInt("Level1StarPref", 3);
        PlayerPrefs.SetInt("Level3ScorePref", 20);
        PlayerPrefs.SetInt("Level3StarPref", 1);
        Load("LevelSelect");
        Assert.Equal(new[] { "High Score: 90", "High Score: 0", "High Score: 20" }, Object.FindObjectsOfType<Text>().Select(t => t.text));
        Assert.Equal(new[] { "Level1Star1", "Level1Star2", "Level1Star3", "Level3Star1" }, Object.FindObjectsOfType<SpriteRenderer>().Select(s => s.gameObject.name));
    }

    [Fact]
    public void PlayerOrDebrisEnteringTheObstacleZoneLogsTwoSecondsLater()
    {
        Load("Level1");
        Move(GameObject.Find("Enemy"), new Vector2(8f, -5f));
        Move(Debris[0], new Vector2(8f, -5f));
        Run(1.9f);
        Assert.DoesNotContain("YES", output.ToString());
        Run(0.2f);
        Assert.Single(output.ToString().Split('\n'), l => l.Trim() == "YES");
    }

    [Fact]
    public void AHeroShotMovesAndLeavesAConflictCloud()
    {
        Load("Heroes", () =>
        {
            GameObject cloud = Engine.Prefab("ConflictCloud");
            Shot<Hero>("Hit", 0f).ConflictCloud = cloud;
            Hero missed = Shot<Hero>("Missed", 10f);
            missed.ConflictCloud = cloud;
            missed.SpawnCC = false;
            new GameObject("Super") { tag = "Supers" }.AddComponent<CircleCollider2D>().transform.position = new Vector2(-3f, 0f);
        });
        Run(0.04f);
        Assert.Equal(new Vector2(-30f, 0f), Find<Rigidbody2D>("Missed").velocity);
        Run(0.2f);
        Assert.Null(GameObject.Find("Hit"));
        Assert.NotNull(GameObject.Find("ConflictCloud(Clone)"));
        Run(3.4f);
        Assert.Null(GameObject.Find("Missed"));
        Assert.Single(GameObject.FindObjectsOfType<Transform>(), t => t.gameObject.name == "ConflictCloud(Clone)");
    }

    [Fact]
    public void AProjectileHitsPlaysItsAnimationAndDestroysItsParent()
    {
        Load("Projectiles", () =>
        {
            new GameObject("Shot").transform.parent = null;
            Shot<Projectile>("Projectile", 0f).transform.parent = GameObject.Find("Shot").transform;
            GameObject.Find("Projectile").AddComponent<Animator>();
            Shot<Projectile>("Stray", 10f);
            new GameObject("Target").AddComponent<CircleCollider2D>().transform.position = new Vector2(3f, 0f);
        });
        Run(0.04f);
        Assert.Equal(new Vector2(30f, 0f), Find<Rigidbody2D>("Projectile").velocity);
        Run(0.08f);
        Assert.True(Find<Animator>("Projectile").GetBool("Hit"));
        Assert.NotNull(GameObject.Find("Shot"));
        Run(0.14f);
        Assert.Null(GameObject.Find("Shot"));
        Run(3.8f);
        Assert.Null(GameObject.Find("Stray"));
    }

    static T Shot<T>(string name, float y) where T : MonoBehaviour, new()
    {
        var shot = new GameObject(name);
        shot.transform.position = new Vector2(0f, y);
        shot.AddComponent<Rigidbody2D>();
        shot.AddComponent<CircleCollider2D>().isTrigger = typeof(T) == typeof(Projectile);
        return shot.AddComponent<T>();
    }
}

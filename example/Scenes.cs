// The game's scenes, laid out in code as Unity's scene files would: the objects with the
// names, tags, components and inspector values that the scripts read. Art is a blank
// placeholder (a SpriteRenderer); prefabs are kept out of the scene.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program.Load hands Build to Engine as its SceneBuilder, so this lays out the first scene and the
/// scenes that the game loads through SceneManager.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        Console.WriteLine("== " + name);
        // The scene number is the name's last character read as a digit. "Level1" gives 1 and
        // "Win_Screen3" gives 3. "Menu" gives 'u' - '0' = 69, which matches no numbered name, so
        // the checks fall through to the plain names. "Level12" gives 2, matches nothing and
        // throws.
        int n = name.Last() - '0';
        if (name == "Level" + n) Level(n);
        else if (name == "Win_Screen" + n) Fill(new GameObject("MenuManager").AddComponent<MenuManager>(), "ScoreText", "HighScoreText", "Star1", "Star2", "Star3");
        else if (name == "Lose_Screen" + n) Fill(new GameObject("MenuManager").AddComponent<MenuManager>(), "ScoreText");
        else if (name == "Menu") Fill(new GameObject("MenuManager").AddComponent<MenuManager>(), "SoundCheck", "MusicCheck");
        else if (name == "LevelSelect") Fill(new GameObject("LevelSelectMenuManager").AddComponent<LevelSelectMenuManager>());
        else throw new ArgumentException("no scene named " + name);
    }

    static void Level(int n)
    {
        AudioClip timerBeep = Clip("TimerBeep", 0.5f);
        var manager = new GameObject("GameManager") { tag = "GameManager" };
        manager.AddComponent<AudioSource>().clip = timerBeep;
        GameManager gameManager = manager.AddComponent<GameManager>();
        // A 0:30 clock, the same as the "0:30" label given to TimerText below.
        gameManager.StartTimeMinutes = 0;
        gameManager.StartTimeSeconds = 30;
        gameManager.DebrisLeftFor1Star = 3;
        gameManager.DebrisLeftFor2Stars = 1;
        gameManager.DebrisLeftFor3Stars = 0;
        gameManager.WinScreen = "Win_Screen" + n;
        gameManager.LoseScreen = "Lose_Screen" + n;
        gameManager.TimerSound = timerBeep;
        new GameObject("MusicPlayer").AddComponent<AudioSource>().clip = Clip("Music", 120f);
        new GameObject("TimerText").AddComponent<Text>().text = "0:30";

        var joystickObject = new GameObject("Joystick");
        // Adding a RectTransform replaces the plain Transform, so Program.Hold finds this anchored
        // position as the joystick centre. A tilt of (1, 0) puts the finger at (123, 10) + (1, 0)
        // * radius.
        joystickObject.AddComponent<RectTransform>().anchoredPosition = new Vector2(123f, 10f);
        var player = Body("Player", "Player", 0f, 0f, 1f);
        player.AddComponent<Player2DController>().joystick = joystickObject.AddComponent<VirtualJoystick>();
        var holder = new GameObject("DebrisHolder");
        // As the player's child, the holder moves with the player. Collider2D.IsTouching never
        // pairs colliders under one root, so the player's own circle is never caught in this
        // field.
        holder.transform.parent = player.transform;
        // Physics2D.Step counts only usedByEffector colliders on the effector's object as its
        // field. A 0.5 body is inside once its centre is less than 2 units from the holder.
        Circle(holder, 1.5f, true).usedByEffector = true;
        PointEffector2D pull = holder.AddComponent<PointEffector2D>();
        // Negative pulls in. Each step adds forceMagnitude / mass * dt toward the holder, which is
        // 6 units/s² for mass-10 debris. The velocity is then divided by 1 + drag * dt.
        pull.forceMagnitude = -60f;
        pull.drag = 5f;
        holder.AddComponent<DebrisHolder>();

        // Six mass-10 debris stand 4 to about 6.1 units from the player's start, all outside the
        // field's 2-unit reach at the first frame.
        foreach ((float x, float y) in new[] { (4f, 0f), (5f, 1f), (-4f, 0f), (-5f, -1f), (0f, 5f), (1f, 6f) })
            Body("Debris", "Debris", x, y, 10f).AddComponent<Debris>();
        var dumpsterObject = new GameObject("Dumpster");
        dumpsterObject.transform.position = new Vector2(0f, -7f);
        Circle(dumpsterObject, 1.5f, false);
        dumpsterObject.AddComponent<AudioSource>().clip = Clip("Dump", 0.5f);
        Dumpster dumpster = dumpsterObject.AddComponent<Dumpster>();
        dumpster.GameManager = manager;
        dumpster.PlayerObject = player;
        dumpster.DefaultSpeed = 5f;
        // Each public Dumpster field named Actionword… or Combo… gets a prefab placeholder kept
        // out of the scene. GameObject fields get a blank sprite and Text fields get a Text.
        Fill(dumpster, typeof(Dumpster).GetFields().Where(f => f.Name.StartsWith("Actionword") || f.Name.StartsWith("Combo"))
            .Select(f => f.Name).ToArray(), true);
        Fill(new GameObject("HUDDumpster").AddComponent<HUDDumpster>());

        PauseButton pause = new GameObject("PauseButton").AddComponent<PauseButton>();
        // The overlay is set before Fill, so Fill, which with no names picks only null fields,
        // leaves it as it is.
        pause.PauseOverlay = new GameObject("PauseOverlay").AddComponent<Canvas>();
        Fill(pause);
        // The chained assignment moves both buttons that Fill made from under the PauseButton to
        // under the overlay. Their activeInHierarchy, which GameObject.Find checks, then follows
        // the overlay's.
        pause.RestartButton.transform.parent = pause.MainMenuButton.transform.parent = pause.PauseOverlay.transform;

        Body("MagnetPowerup", "Powerup", 9f, 9f, 1f).AddComponent<MagnetPowerup>().magnetSound = Clip("Magnet", 1f);
        Body("Enemy", "Enemy", -9f, -9f, 10f);
        var obstacle = new GameObject("Obstacle") { tag = "Obstacle" };
        obstacle.transform.position = new Vector2(8f, -5f);
        Circle(obstacle, 1f, false);
        var zone = new GameObject("ObstacleZone");
        zone.transform.parent = obstacle.transform;
        // Setting the parent kept the zone at the world origin, so this line moves it onto the
        // obstacle with a local offset of zero. Being in the obstacle's hierarchy, its 2.5 trigger
        // never pairs with the obstacle's own circle.
        zone.transform.position = obstacle.transform.position;
        Circle(zone, 2.5f, true);
        zone.AddComponent<ObstacleCollision>();
    }

    static GameObject Body(string name, string tag, float x, float y, float mass)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector2(x, y);
        body.AddComponent<Rigidbody2D>().mass = mass;
        Circle(body, 0.5f, false);
        return body;
    }

    static CircleCollider2D Circle(GameObject owner, float radius, bool trigger)
    {
        CircleCollider2D circle = owner.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = trigger;
        return circle;
    }

    /// <summary>
    /// The sample count is seconds times 44100 at 44100 Hz, so AudioClip.length gives the seconds
    /// back. For example, 0.5 gives 22050 samples and a length of 0.5.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    // Sets the named inspector fields (every empty one when none is named): a Text gets a
    // label, a GameObject a blank image, in the scene below the component or as a prefab.
    static void Fill(Component component, params string[] names) => Fill(component, names, false);

    static void Fill(Component component, string[] names, bool prefabs)
    {
        // With no names, a field is picked when its value is null. GetValue returns object, so
        // this is a plain reference test, and value-type fields are never picked. With names, each
        // listed field is picked whatever it holds.
        foreach (FieldInfo field in component.GetType().GetFields().Where(f => names.Length == 0 ? f.GetValue(component) == null : names.Contains(f.Name)))
        {
            GameObject placeholder = prefabs ? Engine.Prefab(field.Name) : new GameObject(field.Name);
            // A scene placeholder goes under the component's object, so it moves and deactivates
            // with it.
            placeholder.transform.parent = prefabs ? null : component.transform;
            if (field.FieldType == typeof(Text)) field.SetValue(component, placeholder.AddComponent<Text>());
            else if (field.FieldType == typeof(GameObject))
            {
                placeholder.AddComponent<SpriteRenderer>();
                field.SetValue(component, placeholder);
            }
        }
    }
}

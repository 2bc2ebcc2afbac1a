/*
 * Builds a menu scene and a game scene out of plain GameObjects with the game's components wired
 * together, then plays them from text commands read one per line. Main loads scene 0 through Start
 * and hands each trimmed line to Command. Command turns a line into held axes, a mouse position, a
 * one-frame key press, a button press or a run of 1/60 s frames, and Show prints the active
 * objects. A scene load takes effect only at the end of an Engine frame, when the builder
 * registered for that index runs: Menu for 0, Game for 1. Both builders empty the shared button
 * registry first, and Game also sets nameField, which the type command writes into.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the menu (scene 0) and the game (scene 1) from the game's scripts, loads
/// scene 0 and plays from commands typed one a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Buttons by name: the object whose active state gates the press, and the action the press
    /// runs. Button fills it and each builder empties it.
    /// </summary>
    static readonly Dictionary<string, (GameObject button, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Only Game assigns this and Menu leaves it as it was, so type checks that the box is active
    /// before writing.
    /// </summary>
    static Text nameField;

    public static void Main()
    {
        // The 0.00 formats in Show use the current culture, so this keeps the decimal mark a dot
        // on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start(0);
        // Stops at end of input or once Application.Quit has cleared isPlaying, as the exit button
        // does.
        for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;) Command(line.Trim());
    }

    public static void Start(int scene)
    {
        // LoadScene only records the index. The zero-second frame that follows removes every
        // object not marked kept and runs the builder at its very end, so the new objects get
        // Awake and Start on the next frame.
        SceneManager.builders = new Action[] { Menu, Game };
        SceneManager.LoadScene(scene);
        Engine.Frame(0);
    }

    public static void Command(string line)
    {
        // Only the first word is split off, so rest keeps its inner spaces: "type ann lee" writes
        // "ann lee".
        var words = line.Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        // Every space-separated word of rest becomes a number, with 0 for any word that does not
        // parse. "axis 1 x" gives [1, 0], and an empty rest gives the single element [0].
        var numbers = rest.Split(' ').Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : 0).ToArray();
        switch (words[0])
        {
            case "":
                break;
            case "wait":
                // Seconds become whole frames of 1/60 s: "wait 0.05" runs 3 frames and "wait 1"
                // runs 60. A missing or negative number runs none, and a quit ends the run early.
                for (var frames = Math.Round(numbers[0] * 60); frames > 0 && Application.isPlaying; frames--) Engine.Frame(1 / 60f);
                break;
            // Key names match without regard to case, so "key space" works. A name that does not
            // parse falls through to the unknown message.
            case "key" when Enum.TryParse(rest, true, out KeyCode key):
                Press(key);
                break;
            // Both values stay held until the next axis command. With one or three numbers the
            // guard fails and the line is reported as unknown.
            case "axis" when numbers.Length == 2:
                Input.axes["Horizontal"] = numbers[0];
                Input.axes["Vertical"] = numbers[1];
                break;
            case "mouse" when numbers.Length == 2:
                // Screen pixels, which the camera divides by its pixel size. In the game, (0, 540)
                // is the left edge at mid-height and (1920, 540) is the right edge.
                Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
                break;
            case "click":
                Press(KeyCode.Mouse0);
                break;
            // Accepted only while the name box is active in the hierarchy. It sets the text at
            // once and runs no frame.
            case "type" when nameField != null && nameField.gameObject.activeInHierarchy:
                nameField.text = rest;
                break;
            // A button answers only while the current scene has registered it and its object is
            // active. One frame follows the press, so any scene load the press asks for is applied
            // before the next command.
            case "button" when buttons.TryGetValue(rest, out var button) && button.button.activeInHierarchy:
                button.press();
                Engine.Frame(1 / 60f);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
    }

    static void Press(KeyCode key)
    {
        // keysDown is cleared at the end of every frame, so the key reads as pressed during
        // exactly this one frame.
        Input.keysDown.Add(key);
        Engine.Frame(1 / 60f);
    }

    /// <summary>A line for each active object: name, world position, text, image and the true animator flags.</summary>
    static void Show()
    {
        // Objects come in scene order: creation order, with Instantiate copies appended at the
        // end.
        foreach (var g in Engine.scene.Where(g => g.activeInHierarchy))
        {
            var line = $"{g.name} ({g.transform.position.x:0.00}, {g.transform.position.y:0.00})";
            var text = g.GetComponent<Text>();
            if (text != null && text.enabled) line += $" \"{text.text}\"";
            var image = g.GetComponent<Image>();
            // The image is listed whether or not it is enabled, for example "image on Kanser1
            // 1.00". A missing sprite prints none.
            if (image != null) line += $" image {(image.enabled ? "on" : "off")} {image.sprite?.name ?? "none"} {image.fillAmount:0.00}";
            var animator = g.GetComponent<Animator>();
            if (animator != null) line += " " + string.Join(" ", animator.flags.Where(flag => flag.Value).Select(flag => flag.Key));
            // TrimEnd drops the trailing space left when an animator has no true flag.
            Console.WriteLine(line.TrimEnd());
        }
    }

    static void Menu()
    {
        // The registry still holds the previous scene's buttons, whose objects are no longer in
        // the scene but still count as active. Clearing it stops their names from matching.
        buttons.Clear();
        var music = new GameObject("Music");
        music.AddComponent<Music>();
        // MusicSource is the Music object's first child, which is why the tests can reach it with
        // GetChild(0).
        Make("MusicSource", music.transform).AddComponent<AudioSource>();
        var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        // Buttons are bare objects under MenuManager; a press calls the manager's method directly.
        Button("start", menu.transform, menu.start);
        Button("exit", menu.transform, menu.exit);
    }

    /// <summary>Positions under the canvas are canvas pixels; the canvas scales 1080 of them to the camera's 10 units.</summary>
    static void Game()
    {
        buttons.Clear();
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        // The view is 10 units high and 10 × 1920 / 1080 ≈ 17.78 units wide, centred on the
        // origin, so world x runs from about −8.89 to 8.89.
        camera.orthographicSize = 5;
        camera.pixelWidth = 1920;
        camera.pixelHeight = 1080;
        Camera.main = camera;
        var canvas = new GameObject("Canvas").AddComponent<RectTransform>();
        canvas.sizeDelta = new Vector2(1920, 1080);
        // At this scale, a canvas child at local (900, 500) sits at world (8.33, 4.63).
        canvas.localScale = new Vector3(10 / 1080f, 10 / 1080f, 1);

        var prefabs = new GameObject("Prefabs");
        // Children of an inactive holder count as inactive in the hierarchy, so the templates get
        // no messages and no collisions. Instantiate makes each copy a root, so copies are active.
        prefabs.SetActive(false);
        var orb = Make("Orb", prefabs.transform);
        orb.AddComponent<Orb>();
        orb.AddComponent<Rigidbody2D>();
        // Collider sizes are read in world units and are not scaled by the canvas.
        orb.AddComponent<CircleCollider2D>().radius = 0.2f;
        var pickup = Make("Energy", prefabs.transform);
        pickup.AddComponent<Energy>();
        pickup.AddComponent<CircleCollider2D>();

        Make("Enemys", canvas, tag: "Enemys");
        var spawnPoints = Make("SpawnPoints", canvas, tag: "SpawnPoints").transform;
        // The four corners of the canvas; for example, (−900, 500) is world (−8.33, 4.63).
        foreach (var (x, y) in new[] { (-900, 500), (900, 500), (-900, -500), (900, -500) }) Make("SpawnPoint", spawnPoints, x, y);

        var player = Make("Player", canvas, tag: "Player");
        player.AddComponent<Denem>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        var circle = Make("Circle", player.transform);
        // The Circle gets the Animator on its own object, not the player's.
        circle.AddComponent<Circle>().animator = circle.AddComponent<Animator>();
        var area = circle.AddComponent<CircleCollider2D>();
        area.radius = 2.5f;
        // Physics skips disabled colliders, so this one touches nothing until it is enabled. Its
        // radius of 2.5 reaches an enemy box whose centre is up to 3 units away along an axis: 2.5
        // plus the box's half-size of 0.5.
        area.enabled = false;

        var aim = Make("Aim", canvas);
        aim.AddComponent<PlayerMovement>().wp = player.transform;
        var attack = aim.AddComponent<PlayerAttack>();
        attack.orb = orb;
        attack.aSource = aim.AddComponent<AudioSource>();
        var effect = Make("HitEffect", canvas, tag: "Particle");
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<Particle>();

        var pause = Label("PausePanel", canvas, 0, 0, "PAUSED").gameObject;
        pause.SetActive(false);
        var over = Make("GameOverPanel", canvas);
        // The fifth argument is the tag, so the bar is tagged "EnergyBar". Its position (−700,
        // 480) is world (−6.48, 4.44).
        var bar = Make("EnergyBar", canvas, -700, 480, "EnergyBar").AddComponent<EnergyBar>();
        bar.image = bar.gameObject.AddComponent<Image>();
        bar.text = bar.gameObject.AddComponent<Text>();
        bar.aSource = bar.gameObject.AddComponent<AudioSource>();
        bar.gameOverObj = over;
        // Only the Text starts disabled; the object stays active, so FindGameObjectWithTag still
        // finds it.
        Label("ClickE", canvas, 0, -300, "E", "clickE").enabled = false;
        var score = Label("Score", canvas, 700, 480, "0");
        var kanser = Make("Kanser", canvas, 700, 300).AddComponent<Kanser>();
        kanser.sabit1 = Picture("Kanser1", kanser.transform);
        kanser.sabit2 = Picture("Kanser2", kanser.transform);
        kanser.sabit3 = Picture("Kanser3", kanser.transform);

        var scripts = Make("Scripts", canvas, tag: "scripts");
        scripts.AddComponent<ScoreManager>().scoreText = score;
        // Enemy1 gets health 100, speed 1.5, attackSpeed 1 and score 10. Enemy2 gets 150, 1, 1.5
        // and 20. Both are built under the inactive Prefabs holder.
        scripts.AddComponent<EnemySpawn>().Enemys = new[] { Enemy(prefabs, "Enemy1", 100, 1.5f, 1, 10), Enemy(prefabs, "Enemy2", 150, 1, 1.5f, 20) };
        var energySpawn = scripts.AddComponent<EnergySpawn>();
        energySpawn.canvas = canvas;
        energySpawn.energyObj = pickup;
        scripts.AddComponent<PauseKey>().PauseKeyUI = pause;

        over.AddComponent<GameOverMenu>();
        var board = over.AddComponent<Leaderboard>();
        board.best = Label("Best", over.transform, 0, 300, "");
        for (int i = 1; i <= 5; i++)
        {
            // Fields n1 to n5 and s1 to s5 are filled by name through reflection, so they must be
            // public instance fields. Rows step down 60 canvas pixels, from y 190 to −50, with
            // names at x −200 and scores at x 200.
            typeof(Leaderboard).GetField("n" + i).SetValue(board, Label("Name" + i, over.transform, -200, 250 - 60 * i, ""));
            typeof(Leaderboard).GetField("s" + i).SetValue(board, Label("Score" + i, over.transform, 200, 250 - 60 * i, ""));
        }
        // One Text serves both as the leaderboard's input and as the target of the type command.
        board.input = nameField = Label("NameField", over.transform, 0, -200, "");
        Button("save", over.transform, board.Save);
        // While the panel is hidden, its children count as inactive, so "type" and "button save"
        // are refused until game over shows it.
        over.SetActive(false);
    }

    static GameObject Enemy(GameObject holder, string name, float health, float speed, float attackSpeed, int scoreValue)
    {
        var enemy = Make(name, holder.transform, tag: "Enemy");
        enemy.AddComponent<Image>().sprite = new Sprite { name = name };
        enemy.AddComponent<Animator>();
        enemy.AddComponent<BoxCollider2D>();
        // One stats object per template. Copies made by Instantiate share it, because the
        // component clone copies the reference.
        var stats = ScriptableObject.CreateInstance<EnemyStats>();
        stats.enemyMaxHealt = health;
        stats.enemySpeed = speed;
        stats.attackSpeed = attackSpeed;
        stats.deathSprite = new Sprite { name = "Dead" };
        stats.scoreValue = scoreValue;
        enemy.AddComponent<EnemyMovement>().enemyStats = stats;
        enemy.AddComponent<EnemyAttack>();
        enemy.AddComponent<TakeDamage>();
        return enemy;
    }

    /// <summary>
    /// x and y are local, so under the canvas they are canvas pixels, and under a root at the
    /// origin with scale 1 they are world units.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Text Label(string name, Transform parent, float x, float y, string text, string tag = "Untagged")
    {
        var label = Make(name, parent, x, y, tag).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent)
    {
        var picture = Make(name, parent).AddComponent<Image>();
        picture.sprite = new Sprite { name = name };
        return picture;
    }

    /// <summary>
    /// A name used again replaces the earlier entry.
    /// </summary>
    static void Button(string name, Transform parent, Action press) => buttons[name] = (Make(name, parent), press);
}

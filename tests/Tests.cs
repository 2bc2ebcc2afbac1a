/*
 * xUnit tests that play the game through the same text commands as the example's input loop, then
 * check component fields, animator flags and the engine's scene list. All tests share the static
 * engine, input, time and PlayerPrefs state, so the assembly attribute turns off parallel runs.
 * Before each test, the Play constructor resets the store, the held axes and the random seed and
 * loads the game scene. Jobs checks each feature in turn, while Rules checks edge cases such as
 * band edges, a tie with the best score and ignored keys. Energy checks use narrow ranges because
 * the bar keeps draining while time runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a freshly loaded game scene, an empty PlayerPrefs store and no input held.</summary>
public abstract class Play
{
    /// <summary>
    /// Seed 1 makes Random's draws the same on every run. The game is built at the end of Start's
    /// zero-second frame, and "wait 0.05" (3 frames) then lets its behaviours Awake, Start and
    /// update.
    /// </summary>
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Input.axes.Clear();
        Random.InitState(1);
        Program.Start(1);
        Do("wait 0.05");
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Command(command);
    }

    /// <summary>
    /// Returns null when no active object has the component, which the Rules tests use to check
    /// that something is gone.
    /// </summary>
    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static EnergyBar Bar => Find<EnergyBar>();

    protected static Transform Player => Find<Denem>().transform;

    /// <summary>
    /// Names of the true flags, for example ["d"] while moving right.
    /// </summary>
    protected static string[] Flags(Component component) => component.GetComponent<Animator>().flags.Where(f => f.Value).Select(f => f.Key).ToArray();

    /// <summary>
    /// The template pickup is left out because its Prefabs holder is inactive.
    /// </summary>
    protected static IEnumerable<GameObject> Pickups() => Engine.scene.Where(g => g.activeInHierarchy && g.GetComponent<Energy>() != null);

    protected static void ClearPickups()
    {
        // Destroy only queues the objects; the frames of the wait remove them.
        foreach (var pickup in Pickups()) Object.Destroy(pickup);
        Do("wait 0.05");
    }

    /// <summary>Copies an enemy (0: 100 health, 1: 150) or pickup prefab to a world place, as the spawners do.</summary>
    protected static GameObject Place(GameObject prefab, float x, float y)
    {
        // Parenting under the Enemys holder after Instantiate sends the world position through the
        // canvas scale, so world x 3.5 becomes local x 378.
        var copy = Object.Instantiate(prefab, default, default);
        copy.transform.parent = GameObject.FindGameObjectWithTag("Enemys").transform;
        copy.transform.position = new Vector3(x, y, 0);
        return copy;
    }

    protected static bool[] Shown(Kanser kanser) => new[] { kanser.sabit1.enabled, kanser.sabit2.enabled, kanser.sabit3.enabled };

    protected static GameObject Enemy(int index) => Find<EnemySpawn>().Enemys[index];

    protected static Leaderboard GameOverWith(int best, int score)
    {
        PlayerPrefs.SetInt("best1", best);
        PlayerPrefs.SetString("name1", "ann");
        Find<ScoreManager>().score = score;
        // Energy of 0.1 runs out within the next half second and brings up the game-over panel.
        // Only then is the name box active, so "type" has to come after the wait.
        Bar.energy = 0.1f;
        Do("wait 0.5", "type bob");
        return Find<Leaderboard>();
    }
}

public class Jobs : Play
{
    [Fact]
    public void MenuJob()
    {
        // Start(0) rebuilds the menu, and the frame after "button start" loads the game.
        Program.Start(0);
        Do("button start");
        Assert.NotNull(Find<Denem>());
        Program.Start(0);
        Do("button exit");
        Assert.False(Application.isPlaying);
        // Exit cleared isPlaying; it is set back because later waits stop while it is false.
        Application.isPlaying = true;
    }

    [Fact]
    public void MusicJob()
    {
        Program.Start(0);
        Do("wait 0.1");
        var music = Find<Music>();
        var source = music.transform.GetChild(0).GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        // Goes to the game, then back to the menu through pause (P) and M.
        Do("button start", "key P", "key M", "wait 0.1");
        Assert.NotNull(Find<MenuManager>());
        // Menu builds a new Music object on every load, yet only the first one may remain, and it
        // must keep playing.
        Assert.Same(music, Assert.Single(Engine.scene, g => g.GetComponent<Music>() != null).GetComponent<Music>());
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void MoveJob()
    {
        Do("axis 1 0", "wait 1");
        // One second at full axis moves the player about 4 units.
        Assert.Equal(4, Player.position.x, 0);
        Assert.Equal(new[] { "d" }, Flags(Player));
        Do("wait 4");
        // After five seconds the player stops at 80/9 ≈ 8.889, half of the camera's 17.78-unit
        // width.
        Assert.Equal(80 / 9f, Player.position.x, 3);
    }

    [Fact]
    public void AimJob()
    {
        // After half a second moving right, mouse (0, 540) lies at the left screen edge, so the
        // aim has to sit on the player and point along −x.
        Do("axis 1 0", "wait 0.5", "axis 0 0", "mouse 0 540", "wait 0.1");
        var aim = Find<PlayerMovement>().transform;
        Assert.Equal(Player.position, aim.position);
        Assert.Equal(-1, aim.right.x, 3);
    }

    [Fact]
    public void ShootJob()
    {
        // (1920, 540) is the right edge at mid-height, world (8.89, 0).
        Do("mouse 1920 540", "wait 0.05");
        var energy = Bar.energy;
        Do("click");
        // A shot costs 10; the range allows up to 0.1 of drain during the click's frame.
        Assert.InRange(Bar.energy, energy - 10.1, energy - 10);
        Assert.True(Find<PlayerAttack>().aSource.isPlaying);
        Assert.True(Find<ParticleSystem>().isPlaying);
        Do("wait 0.5");
        // Half a second later the orb is near x 6.
        Assert.Equal(6, Find<Orb>().transform.position.x, 0);
        Do("axis 0 1", "wait 0.5");
        Assert.Equal(Player.position, Find<Particle>().transform.position);
    }

    [Fact]
    public void AreaAttackJob()
    {
        // The enemy starts 3.5 units away, just beyond the circle's reach of 3 for a box, and
        // walks in. Space costs 70 and opens the circle.
        var enemy = Place(Enemy(0), 3.5f, 0);
        Do("wait 0.05");
        var energy = Bar.energy;
        Do("key Space");
        var circle = Find<Circle>();
        Assert.InRange(Bar.energy, energy - 70.1, energy - 70);
        Assert.Equal(new[] { "Open" }, Flags(circle));
        // Within a second the enemy is stopped. By 1.25 s the Open flag is cleared and the
        // circle's collider is off again.
        Do("wait 1");
        Assert.False(enemy.GetComponent<EnemyMovement>().enabled);
        Do("wait 0.25");
        Assert.Empty(Flags(circle));
        Assert.False(circle.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void EnemiesJob()
    {
        // The query is lazy and runs again at each use, so Count after the wait sees the second
        // spawn.
        var spawned = Engine.scene.Where(g => g.tag == "Enemy" && g.activeInHierarchy);
        var enemy = Assert.Single(spawned).transform;
        var distance = Vector2.Distance(enemy.position, Player.position);
        Do("wait 1.8");
        Assert.Equal(2, spawned.Count());
        Assert.True(Vector2.Distance(enemy.position, Player.position) < distance - 1);
        // localScale.x is 1 when the enemy is right of the player and −1 when it is left.
        Assert.Equal(enemy.position.x > Player.position.x ? 1 : -1, enemy.localScale.x);
        // At x 1 the enemy's box touches the player's box (half-sizes 0.5 + 0.5), so it must stay
        // put and show only Attack.
        var near = Place(Enemy(1), 1, 0);
        Do("wait 0.5");
        Assert.Equal(1, near.transform.position.x, 3);
        Assert.Equal(new[] { "Attack" }, Flags(near.transform));
    }

    [Fact]
    public void KillAndScoreJob()
    {
        // At 2.4 units the 150-health enemy is inside the area's reach. The area attack alone does
        // not stop it, but the following orb does.
        var enemy = Place(Enemy(1), 2.4f, 0);
        Do("mouse 1920 540", "wait 0.05", "key Space", "wait 0.1");
        Assert.True(enemy.GetComponent<EnemyMovement>().enabled);
        Do("click");
        var energy = Bar.energy;
        Do("wait 0.3");
        Assert.Equal("Dead", enemy.GetComponent<Image>().sprite.name);
        Assert.False(enemy.GetComponent<EnemyMovement>().enabled);
        // 20 is Enemy2's scoreValue.
        Assert.Equal("20", Find<ScoreManager>().scoreText.text);
        Assert.InRange(Bar.energy, energy + 0.8, energy + 1);
        // The dead body stays in the scene with the Dead sprite and is gone a second later.
        Assert.Contains(enemy, Engine.scene);
        Do("wait 1");
        Assert.DoesNotContain(enemy, Engine.scene);
    }

    [Fact]
    public void EnergyBarJob()
    {
        Do("wait 3");
        // About three seconds drain 1 of the 150 energy, to the nearest whole number.
        Assert.Equal(149, Bar.energy, 0);
        Assert.Equal("149", Bar.text.text);
        // The fill is energy / 150, to two places.
        Assert.Equal(Bar.energy / 150, Bar.image.fillAmount, 2);
        Bar.energy = 0.1f;
        Do("wait 0.5");
        Assert.True(Bar.gameOverObj.activeSelf);
        // At zero, the game-over panel shows and time stops.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EnergyPickupsJob()
    {
        // One pickup exists on load, and a second one by 1.6 s.
        Assert.Single(Pickups());
        Do("wait 1.6");
        Assert.Equal(2, Pickups().Count());
        var prompt = GameObject.FindGameObjectWithTag("clickE").GetComponent<Text>();
        ClearPickups();
        // The pickup is placed on the player at the origin, so its radius of 0.5 overlaps the
        // player's box and the prompt shows.
        var pickup = Place(Find<EnergySpawn>().energyObj, 0, 0);
        Do("wait 0.05");
        Assert.True(prompt.enabled);
        // Half a second moving right covers about 2 units, leaving a 1.5 gap, so the prompt hides.
        // Walking back brings it back.
        Do("axis 1 0", "wait 0.5");
        Assert.False(prompt.enabled);
        Do("axis -1 0", "wait 0.5", "axis 0 0");
        Assert.True(prompt.enabled);
        var energy = Bar.energy;
        // E adds 10 at once, and the pickup is gone after the next wait.
        Do("key E");
        Assert.InRange(Bar.energy, energy + 9.9, energy + 10);
        Do("wait 0.05");
        Assert.DoesNotContain(pickup, Engine.scene);
    }

    [Fact]
    public void EnergyPictureJob()
    {
        var kanser = Find<Kanser>();
        // Full energy shows the third picture, and 75 shows the second.
        Assert.Equal(new[] { false, false, true }, Shown(kanser));
        Bar.energy = 75;
        Do("wait 0.8");
        Assert.Equal(new[] { false, true, false }, Shown(kanser));
    }

    [Fact]
    public void PauseJob()
    {
        var panel = Find<PauseKey>().PauseKeyUI;
        // The first P pauses the game.
        Do("key P");
        var energy = Bar.energy;
        Do("wait 1");
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // With timeScale 0, a second of waiting leaves energy unchanged.
        Assert.Equal(energy, Bar.energy);
        Do("key P");
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // From pause, M goes to the menu and restores normal time.
        Do("key P", "key M");
        Assert.NotNull(Find<MenuManager>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverJob()
    {
        Bar.energy = 0.1f;
        // R after game over restarts with the full 150 energy and time running. A second game over
        // followed by M returns to the menu.
        Do("wait 0.5", "key R", "wait 0.1");
        Assert.Equal(150, Bar.energy, 0);
        Assert.Equal(1, Time.timeScale);
        Bar.energy = 0.1f;
        Do("wait 0.5", "key M");
        Assert.NotNull(Find<MenuManager>());
    }

    [Fact]
    public void LeaderboardJob()
    {
        PlayerPrefs.SetInt("best2", 20);
        PlayerPrefs.SetString("name2", "dan");
        var board = GameOverWith(30, 50);
        // The heading shows the stored best of 30, not this run's 50.
        Assert.Equal("BEST: 30", board.best.text);
        Do("button save");
        Find<ScoreManager>().score = 25;
        Do("type cat", "button save");
        // Saving bob with 50 pushes ann and dan down one row; cat with 25 then lands between ann's
        // 30 and dan's 20.
        Assert.Equal("bob 50 ann 30 cat 25 dan 20", string.Join(" ", Enumerable.Range(1, 4).Select(i => PlayerPrefs.GetString("name" + i) + " " + PlayerPrefs.GetInt("best" + i))));
    }
}

public class Rules : Play
{
    [Fact]
    public void VerticalFlagWinsAndIdleShowsNone()
    {
        // With diagonal input, only the vertical flag shows.
        Do("axis -1 1", "wait 0.1");
        Assert.Equal(new[] { "w" }, Flags(Player));
        Do("axis 1 -1", "wait 0.1");
        Assert.Equal(new[] { "s" }, Flags(Player));
        Do("axis 0 0", "wait 0.1");
        Assert.Empty(Flags(Player));
    }

    [Fact]
    public void PictureBandEdgesFallToTheLowerBand()
    {
        var kanser = Find<Kanser>();
        // A disabled bar gets no Update, so the energy set here holds. At the band edges, 100 and
        // 50, each shows the lower band's picture.
        Bar.enabled = false;
        Bar.energy = 100;
        Do("wait 0.8");
        Assert.Equal(new[] { false, true, false }, Shown(kanser));
        Bar.energy = 50;
        Do("wait 0.8");
        Assert.Equal(new[] { true, false, false }, Shown(kanser));
    }

    [Fact]
    public void OneOrbLeavesAHundredHealthEnemyAliveAndTheSecondKills()
    {
        // One orb leaves the 100-health enemy alive, and the orb is gone by 0.4 s; a second orb
        // stops the enemy.
        var enemy = Place(Enemy(0), 4, 0);
        Do("mouse 1920 540", "wait 0.05", "click", "wait 0.4");
        Assert.Null(Find<Orb>());
        Assert.True(enemy.GetComponent<EnemyMovement>().enabled);
        Do("click", "wait 0.4");
        Assert.False(enemy.GetComponent<EnemyMovement>().enabled);
    }

    [Fact]
    public void EnemyDrainsAtOnceThenOncePerInterval()
    {
        var energy = Bar.energy;
        // Placed touching the player, the enemy drains 10 at once and nothing more by 0.9 s, then
        // a second 10 by 1.2 s, in step with attackSpeed 1. The ranges leave room for up to 0.5 of
        // passive drain.
        Place(Enemy(0), 1, 0);
        Do("wait 0.1");
        Assert.InRange(Bar.energy, energy - 10.5, energy - 10);
        Do("wait 0.8");
        Assert.InRange(Bar.energy, energy - 10.5, energy - 10);
        Do("wait 0.3");
        Assert.InRange(Bar.energy, energy - 20.5, energy - 20);
    }

    [Fact]
    public void PauseIgnoresMWhilePlaying()
    {
        // M acts only while the game is paused.
        Do("key M", "wait 0.1");
        Assert.Null(Find<MenuManager>());
    }

    [Fact]
    public void EIgnoredWhenTouchingNoPickup()
    {
        ClearPickups();
        // At x 3 the pickup is 2 units clear of the player's box, so E gives nothing and the
        // pickup stays.
        var pickup = Place(Find<EnergySpawn>().energyObj, 3, 0);
        Do("wait 0.05");
        var energy = Bar.energy;
        Do("key E", "wait 0.05");
        Assert.InRange(Bar.energy, energy - 0.1, energy);
        Assert.Contains(pickup, Engine.scene);
    }

    [Fact]
    public void NoNewBestFillsTheTable()
    {
        // A score equal to the stored best of 30 is not a new best, and saving leaves ann on top.
        var board = GameOverWith(30, 30);
        Do("button save");
        Assert.Equal(new[] { "BEST: 30", "ann", "30" }, new[] { board.best.text, board.n1.text, board.s1.text });
        Assert.Equal("ann", PlayerPrefs.GetString("name1"));
    }
}

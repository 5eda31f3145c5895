/*
 * Exercises the game end to end inside a simulated Unity engine: each test loads a scene, advances
 * time in fixed frame steps and sends the same messages the Android host sends, then asserts on
 * the GameManager and DataInfo singletons, on objects in Engine.scene and on the calls recorded in
 * AndroidJavaObject.calls. Most game tests start through Play, which sets the new-player pref,
 * loads scene 1 and delivers the enemy table before the config. The tests share static state (the
 * scene list, the recorded calls, the singletons, Time.timeScale), so parallel runs are turned off
 * and the constructor resets everything before each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of shared/jobs.md, each from a fresh scene, driven as the host would.</summary>
public class JobTests
{
    /// <summary>Enemy intervals of 100 s and more: a game without enemies.</summary>
    static readonly string Quiet = Scenes.EnemyTable.Replace("\"interval\":\"", "\"interval\":\"100");
    /// <summary>
    /// Written to a temporary file in J11 and served over HTTP in J12; both tests assert only on
    /// the size the game reports for the texture it builds from these bytes.
    /// </summary>
    static readonly byte[] Png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 7, 0, 0, 0, 9 };

    /// <summary>
    /// xUnit builds a new instance for every test, so this registration and reset run before each
    /// one.
    /// </summary>
    public JobTests()
    {
        Scenes.Register();
        Engine.Reset();
    }

    /// <summary>
    /// Read on every access rather than cached, because J13 compares the instance before and after
    /// a restart that replaces it.
    /// </summary>
    static GameManager Gm => GameManager._instance;
    static DataInfo Data => DataInfo.Instance;
    static int Count(string name) => Engine.scene.Count(g => g.name == name);
    /// <summary>
    /// An exact match against one recorded call; tests that need a prefix or substring query the
    /// list directly.
    /// </summary>
    static bool Called(string call) => AndroidJavaObject.calls.Contains(call);
    static string Clip(string name) => Scenes.Find<AudioSource>(name).clip.name;

    /// <summary>Scene 1 with the enemy table and a config, as Android sends them; a later game unless newPlayer.</summary>
    static void Play(string config = Scenes.Config1, string table = null, bool newPlayer = false)
    {
        // The pref stores 0 for a new player and 1 otherwise, so newPlayer true writes 0 and the
        // guide appears.
        PlayerPrefs.SetInt("NewPlayer", newPlayer ? 0 : 1);
        SceneManager.LoadScene(1);
        Engine.Frame(0.05f);
        Scenes.Send("EnemyInformation", table ?? Scenes.EnemyTable);
        Scenes.Send("AndroidToU3dCallBack", config);
        // Messages take effect on a frame, as J01 shows, so this frame lets the config apply
        // before the caller asserts.
        Engine.Frame(0.05f);
    }

    [Fact]
    public void J01_ConfigFromAndroid()
    {
        Play(newPlayer: true);
        // These are the values Config1 carries, read back after one frame.
        Assert.Equal((2, 2, 1.6f, 1.3f, 1, 1, 1), (Data.bulletRow, Data.bulletNum, Data.planeAttack, Data.planeAttackSpeed, Data.planeGrande, Data.lifeNum, Data._gameState));
        Assert.Equal((true, true, 10f, 15f, 4f, true), (Data.isMusic, Data.isSound, Data.bulletSpeed, Data.difficultTime, Data.awardInterval, Data.StartGame));
        Assert.Equal(1, Gm.lifeCount);
        Assert.Equal("redaiyulin", Scenes.Find<SpriteRenderer>("background1").sprite.name);
        Assert.Equal("plane1", Scenes.Find<SpriteRenderer>("hero").sprite.name);
        Assert.True(Scenes.Find<AudioSource>("GameManager").enabled);
        Assert.NotNull(GameObject.Find("guide"));
        Scenes.Run(1);
        Assert.Equal(2, Count("bullet2"));
        // two messages in one frame: each is applied once, in turn
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("6:1", "6:3"));
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("6:1", "6:2"));
        Engine.Frame(0.05f);
        // After one frame only the first message has applied, so key 6 gives 3 lives; the next
        // frame applies the second, setting 2, which the final assert sees together with the pause
        // that state 3 causes.
        Assert.Equal(3, Gm.lifeCount);
        Engine.Frame(0.05f);
        Gm.transfromGameState(3);
        Engine.Frame(0.05f);
        Assert.Equal((2, 0f), (Gm.lifeCount, Time.timeScale));
    }

    [Fact]
    public void J02_EnemyTableFromAndroid()
    {
        Play();
        Assert.Equal(30, Data.enemyList.Count);
        // The last of the 30 rows; its fields stay strings, exactly as they appear in the table.
        Assert.Equal(("5", "6", "2.4"), (Data.enemyList[29].difficult, Data.enemyList[29].shape, Data.enemyList[29].speed));
    }

    [Fact]
    public void J03_EnemyWavesOfThePlanesTier()
    {
        // Key 5 sets planeGrande (the missing-key rule shows 13 arriving there), so 25 moves the
        // plane into a higher tier.
        Play(Scenes.Config1.Replace("5:1-", "5:25-"));
        Scenes.Drag("hero", 10, -3.5f);
        Scenes.Run(1, 0.1f);
        GameObject enemy = Engine.scene.Single(g => g.tag == "Enemy");
        Assert.Equal("enemy0", enemy.name);
        float y = enemy.transform.position.y;
        Engine.Frame(0.1f);
        // A 0.1 s frame moves this enemy 0.42 units down, a speed of 4.2 units per second, checked
        // to three decimals.
        Assert.Equal(y - 0.42f, enemy.transform.position.y, 3);
        // Key 7 set to 3 stops spawning (J13 sees no enemies in that state), so ten more seconds
        // leave only the one enemy already present.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("7:1", "7:3"));
        Scenes.Run(10);
        Assert.Equal(1, Count("enemy0") + Count("enemy1"));
    }

    [Fact]
    public void J04_AwardDrops()
    {
        Play(table: Quiet);
        Scenes.Run(4.05f);
        GameObject award = Engine.scene.Single(g => g.name.StartsWith("award_type_"));
        Assert.Equal(5.5f, award.transform.position.y);
        // "award_type_" is 11 characters, so for example "award_type_gold" yields "gold" and the
        // only recorded call must be "record(event-gold_appear)".
        Assert.Equal(new[] { "record(event-" + award.name.Substring(11) + "_appear)" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void J05_ShootingAndScoring()
    {
        Play();
        GameObject enemy = Scenes.WaitForEnemy();
        AudioSource sound = enemy.GetComponent<AudioSource>();
        Scenes.Drag("hero", enemy.transform.position.x, 0);
        Engine.Frame(0.05f);
        // One 0.05 s frame from the spawn height of 5.5 at 3 units per second gives 5.35.
        Assert.Equal(5.5f - 3 * 0.05f, enemy.transform.position.y, 3);
        Scenes.Run(1);
        // Passes whether the destroyed enemy was deactivated or removed from the scene.
        Assert.False(enemy.activeInHierarchy && Engine.scene.Contains(enemy));
        Assert.Equal((1, 1, 0), (Gm.score, Gm.smallCount, Gm.middleCount));
        Assert.Equal("enemy_dead", sound.clip.name);
        // Bullets that have flown above y 6 must no longer be in the scene.
        Assert.DoesNotContain(Engine.scene, g => g.name == "bullet2" && g.transform.position.y > 6);
    }

    [Fact]
    public void J06_MovingThePlane()
    {
        Play();
        Scenes.Drag("hero", 1.5f, -2);
        Assert.Equal("(1.50, -2.00, 0.00)", GameObject.Find("hero").transform.position.ToString());
    }

    [Fact]
    public void J07_HeroHitLivesGameOver()
    {
        Play(Scenes.Config1.Replace("6:1", "6:2"));
        Scenes.FlyInto(Scenes.WaitForEnemy());
        Assert.DoesNotContain(Engine.scene, g => g.tag == "Enemy");
        // Flying into an enemy removes it and counts it as a small kill, and one of the two lives
        // is lost without pausing.
        Assert.Equal((1, 1, 1f), (Gm.lifeCount, Gm.smallCount, Time.timeScale));
        Scenes.FlyInto(Scenes.WaitForEnemy());
        Assert.Equal(0, Gm.lifeCount);
        Assert.Equal(0, Time.timeScale);
        // Only the score and fields 2 to 4 are fixed here; J09 shows all six fields at 0 when no
        // enemy was met.
        Assert.Contains(AndroidJavaObject.calls, c => c.StartsWith("startGainSpeedDialog(1:" + Gm.score + "-2:0-3:0-4:2-"));
        // Unlike the click in J09, a game over does not play the return button's sound.
        Assert.False(Scenes.Find<AudioSource>("returnBtn").isPlaying);
    }

    [Fact]
    public void J08_Pickups()
    {
        // Key 12 sets awardInterval, so 1 drops an award every second, and the Quiet table leaves
        // no enemies to interfere.
        Play(Scenes.Config1.Replace("12:4", "12:1"), Quiet);
        Scenes.Run(12);
        Assert.Equal(new[] { "award_type_diamond", "award_type_gold", "award_type_shield" },
            Engine.scene.Select(g => g.name).Where(n => n.StartsWith("award")).Distinct().OrderBy(n => n));
        // State 3 stops the game first, so the award counts taken next do not change before every
        // award is collected.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("7:1", "7:3"));
        Engine.Frame(0.05f);
        int gold = Count("award_type_gold"), diamond = Count("award_type_diamond");
        foreach (GameObject award in Engine.scene.Where(g => g.name.StartsWith("award")).ToList())
        {
            Scenes.FlyInto(award);
        }
        // Each collected gold and diamond is counted, and no shield award is left once the shield
        // object exists.
        Assert.Equal((gold, diamond, 0), (Gm.awardGold, Gm.awardDiamond, Count("award_type_shield")));
        Assert.NotNull(GameObject.Find("shield"));
        GameObject.Find("Spawn").GetComponent<Spawn>().createEnemy0();
        GameObject enemy = Scenes.WaitForEnemy();
        // The hero ends 0.9 units beside the spawned enemy at its height; the shield destroys it,
        // scoring one kill while the single life is kept.
        Scenes.Drag("hero", enemy.transform.position.x + 0.9f, enemy.transform.position.y);
        Engine.Frame(0.05f);
        Assert.Equal((1, 1, 1), (Gm.smallCount, Gm.score, Gm.lifeCount));
    }

    [Fact]
    public void J09_ReturnButton()
    {
        Play(table: Quiet);
        Scenes.Run(2.5f);
        Scenes.Click("returnBtn");
        Assert.True(Scenes.Find<AudioSource>("returnBtn").isPlaying);
        Assert.Equal(0, Time.timeScale);
        // Both the dialog call and the play-count call must be recorded, in this order, and
        // nothing else.
        Assert.Equal(new[] { "startGainSpeedDialog(1:0-2:0-3:0-4:0-5:0-6:0)", "recordPlayGameTimes(2)" }, AndroidJavaObject.calls);
        Assert.NotNull(GameObject.Find("Popup1"));
    }

    [Fact]
    public void J10_NewPlayerGuide()
    {
        Play(newPlayer: true);
        Assert.False(Scenes.Find<Button>("returnBtn").interactable);
        Assert.True(Called("record(path_intro-key_move_plane_intro-1)"));
        Scenes.Run(3);
        // In the guide, enemies do not come until the player moves the plane.
        Assert.DoesNotContain(Engine.scene, g => g.tag == "Enemy");
        Scenes.Drag("hero", 0.5f, -3.5f);
        Engine.Frame(0.05f);
        Assert.Null(GameObject.Find("tip_girl"));
        Assert.Equal("readyGo", Clip("SoundManager"));
        Scenes.FlyInto(Scenes.WaitForEnemy());
        // Being hit during the guide puts the hero back at (0, -3.5) instead of costing a life.
        Assert.Equal("(0.00, -3.50, 0.00)", GameObject.Find("hero").transform.position.ToString());
        Assert.NotNull(GameObject.Find("tip_girl_luck"));
        Assert.True(Called("record(path_intro-key_level30_plane_intro-1)"));
        Scenes.Drag("hero", 10, -3.5f);
        Scenes.Run(1);
        // One second after the luck tip, the guide has raised the plane to tier 30 with its
        // boosted attack values.
        Assert.Equal((30, 20.5f, 8f), (Data.planeGrande, Data.planeAttack, Data.planeAttackSpeed));
        Assert.Equal("bullet_guide", Scenes.Find<Hero>("hero").bullet2.GetComponentInChildren<SpriteRenderer>().sprite.name);
        Assert.Equal("29s", Scenes.Find<Text>("time_down").text);
        // While focus is lost the countdown holds at 29s for the five seconds that follow.
        Engine.Broadcast("OnApplicationFocus", false);
        Scenes.Run(5);
        Assert.Equal("29s", Scenes.Find<Text>("time_down").text);
        Engine.Broadcast("OnApplicationFocus", true);
        // Thirty more seconds run out the countdown, which ends the guide with the score reported,
        // the game paused and the return button enabled again.
        Scenes.Run(30);
        Assert.True(Called("gameOverGuide(" + Gm.score + ")"));
        Assert.True(Gm.score > 0 && Time.timeScale == 0 && Scenes.Find<Button>("returnBtn").interactable);
    }

    [Fact]
    public void J11_Backgrounds()
    {
        Play(Scenes.Config1.Replace("5:1-", "5:25-"));
        Assert.Equal(("xingkong", "xingkong"), (Scenes.Find<SpriteRenderer>("background1").sprite.name, Scenes.Find<SpriteRenderer>("background2").sprite.name));
        // Tier 25 shows stone and line decorations but no cloud.
        Assert.True(GameObject.Find("stone") != null && GameObject.Find("line") != null && GameObject.Find("cloud") == null);
        Assert.All(Scenes.Find<Hero>("hero").bullet4.GetComponentsInChildren<SpriteRenderer>(), s => Assert.Equal("bullet_bg5", s.sprite.name));
        // LoadBackground takes a file path and replaces the sprite of background2 with the image
        // read from it.
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, Png);
        GameObject.Find("background").SendMessage("LoadBackground", file);
        Sprite loaded = Scenes.Find<SpriteRenderer>("background2").sprite;
        // The texture must be 7 wide, and the sprite's rect 7 by 9.
        Assert.Equal((7, 7f, 9f), (loaded.texture.width, loaded.textureRect.width, loaded.textureRect.height));
    }

    [Fact]
    public void J12_DownloadedBackground()
    {
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:8080/my_pic/");
        listener.Start();
        // Only one request is answered; the scene's download must be that single request.
        listener.BeginGetContext(r =>
        {
            HttpListenerContext c = listener.EndGetContext(r);
            c.Response.OutputStream.Write(Png);
            c.Response.Close();
        }, null);
        // No config is sent; loading scene 1 on its own starts the download.
        SceneManager.LoadScene(1);
        Engine.Frame(0.05f);
        Assert.Equal(9, Scenes.Find<SpriteRenderer>("background2").sprite.texture.height);
    }

    [Fact]
    public void J13_GameState()
    {
        // Starting in state 3 keeps gameTime at 0 and spawns no enemies for three seconds.
        Play(Scenes.Config1.Replace("7:1", "7:3"));
        Scenes.Run(3);
        Assert.Equal((0f, 0), (Gm.gameTime, Engine.scene.Count(g => g.tag == "Enemy")));
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1);
        Scenes.Run(1);
        Assert.Equal(1, Time.timeScale);
        // State 5 leaves the game running.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("7:1", "7:5"));
        Engine.Frame(0.05f);
        Assert.Equal(1, Time.timeScale);
        // State 2 quits the application.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("7:1", "7:2"));
        Engine.Frame(0.05f);
        Assert.True(Application.hasQuit);
        GameManager before = Gm;
        // State 4 restarts, so within 0.1 s a new GameManager exists and the game has not started.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("7:1", "7:4"));
        Scenes.Run(0.1f);
        Assert.NotSame(before, Gm);
        Assert.False(Data.StartGame);
    }

    [Fact]
    public void J14_Sounds()
    {
        Play();
        SoundManager sound = Scenes.Find<SoundManager>("SoundManager");
        Scenes.Run(1);
        // A SetAudio(2) right after SetAudio(1) leaves the clip at attack; half a second later the
        // same call switches it to dead.
        sound.SetAudio(1);
        sound.SetAudio(2);
        Assert.Equal("attack", Clip("SoundManager"));
        Scenes.Run(0.5f);
        sound.SetAudio(2);
        Assert.Equal("dead", Clip("SoundManager"));
        sound.PlayAudio(sound.readyGo);
        Assert.Equal("readyGo", Clip("SoundManager"));
        // Key 9 set to 0 turns sound off, after which neither the manager nor any enemy plays
        // anything.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("9:1", "9:0"));
        Scenes.Run(1);
        sound.SetAudio(1);
        sound.PlayAudio(sound.dead);
        Scenes.WaitForEnemy().GetComponent<EnemySound>().SetAudio(2);
        Assert.False(sound.GetComponent<AudioSource>().isPlaying);
        Assert.DoesNotContain(Engine.scene, g => g.tag == "Enemy" && g.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void J15_Menu()
    {
        SceneManager.LoadScene(0);
        Engine.Frame(0.05f);
        Scenes.Click("storeBtn");
        Engine.Frame(0.05f);
        // The vip and build-aircraft tabs are mutually exclusive: each click shows one list and
        // removes the other.
        Scenes.Click("vipBtn");
        Assert.True(GameObject.Find("vipList") != null && GameObject.Find("buildAircraftList") == null);
        Scenes.Click("buildAircraftBtn");
        Assert.True(GameObject.Find("vipList") == null && GameObject.Find("buildAircraftList") != null);
        Scenes.Click("CloseBtn");
        Assert.Null(GameObject.Find("store"));
        Scenes.Click("PlayGameBtn");
        Assert.NotNull(GameObject.Find("DataInfo"));
    }

    [Fact]
    public void J16_DragAndDrop()
    {
        SceneManager.LoadScene(0);
        Engine.Frame(0.05f);
        Transform cards = GameObject.Find("cards").transform, deck = GameObject.Find("deck").transform;
        string Order() => string.Join(" ", Enumerable.Range(0, cards.childCount).Select(i => cards.GetChild(i).gameObject.name));
        // Dropped on no zone at x 150, card0 is reordered within the hand, between card1 and
        // card2.
        DragCard("card0", 150, null);
        Assert.Equal("card1 card0 card2", Order());
        DragCard("card2", 50, deck);
        Assert.Equal((2, 1), (cards.childCount, deck.childCount));
        Assert.Equal(deck, GameObject.Find("card2").transform.parent);
        // card1 passes over the deck and leaves it before a drop on nothing at x 500, so it stays
        // in the hand and goes last.
        DragCard("card1", 500, null, deck);
        Assert.Equal("card0 card1", Order());
    }

    /// <summary>What Unity's event system sends for a drag, dropped on zone (or on nothing), passing over 'over'.</summary>
    static void DragCard(string name, float x, Transform zone, Transform over = null)
    {
        GameObject card = GameObject.Find(name);
        Draggable d = card.GetComponent<Draggable>();
        PointerEventData e = new PointerEventData { pointerDrag = card, position = new Vector2(x, 0) };
        d.OnBeginDrag(e);
        // At most one zone receives the pointer-enter: the drop zone if given, otherwise the zone
        // passed over.
        foreach (Transform z in new[] { zone ?? over }.Where(z => z != null))
        {
            z.GetComponent<DropZone>().OnPointerEnter(e);
        }
        d.OnDrag(e);
        if (over != null)
        {
            over.GetComponent<DropZone>().OnPointerExit(e);
        }
        zone?.GetComponent<DropZone>().OnDrop(e);
        d.OnEndDrag(e);
        // Whatever happened, the card must accept raycasts again after the drag ends.
        Assert.True(card.GetComponent<CanvasGroup>().blocksRaycasts);
    }

    [Fact]
    public void J17_QuitAndRestart()
    {
        SceneManager.LoadScene(1);
        // No frame runs after the load; both buttons react to the mouse message at once.
        GameObject.Find("Quit").SendMessage("OnMouseUpAsButton");
        Assert.True(Application.hasQuit);
        GameObject.Find("ReStart").SendMessage("OnMouseUpAsButton");
        // Restart loads the menu scene, where the play button lives.
        Assert.NotNull(GameObject.Find("PlayGameBtn"));
    }

    [Fact]
    public void J18_TestPanel()
    {
        SceneManager.LoadScene(1);
        Engine.Frame(0.05f);
        Scenes.Click("button1");
        Engine.Frame(0.05f);
        // button1 sets two bullet rows at speed 10; button2 then sets four rows at speed 2 and
        // game state 5.
        Assert.Equal((2, 10f), (Data.bulletRow, Data.bulletSpeed));
        Scenes.Click("button2");
        Engine.Frame(0.05f);
        Assert.Equal((4, 2f, 5), (Data.bulletRow, Data.bulletSpeed, Data._gameState));
    }

    [Fact]
    public void Rule_IntervalsShrinkEveryDifficultTimeToATenthOfASecond()
    {
        // Key 11 sets difficultTime, so 1 shrinks the intervals every second, and grow 0.9 makes
        // each shrink large.
        Play(Scenes.Config1.Replace("11:15", "11:1"), Scenes.EnemyTable.Replace("\"grow\":\"0.1\"", "\"grow\":\"0.9\""));
        Scenes.Drag("hero", 10, -3.5f);
        Scenes.Run(3);
        GameObject[] before = Engine.scene.Where(g => g.name == "enemy0").ToArray();
        Scenes.Run(1);
        // Only enemies absent at the three-second mark are counted, so the assert measures
        // spawning during the fourth second alone.
        Assert.InRange(Engine.scene.Count(g => g.name == "enemy0" && !before.Contains(g)), 6, 7);
    }

    [Fact]
    public void Rule_AwardsStopAtTenGoldTwoDiamondsThreeShields()
    {
        Play(Scenes.Config1.Replace("12:4", "12:1"), Quiet);
        // Forty seconds at half-second frames give many chances to drop, yet the recorded calls
        // must stop at ten gold, two diamonds and three shields.
        Scenes.Run(40, 0.5f);
        Assert.Equal((10, 2, 3), (AndroidJavaObject.calls.Count(c => c.Contains("gold")),
            AndroidJavaObject.calls.Count(c => c.Contains("diamond")), AndroidJavaObject.calls.Count(c => c.Contains("shield"))));
    }

    [Fact]
    public void Rule_AMissingKeyIsLoggedAndASecondConfigKeepsTheBackground()
    {
        // Console output is captured so the logged exception can be found in the text.
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Play(Scenes.Config1.Replace("-12:4", ""));
        Assert.Contains("KeyNotFoundException", log.ToString());
        // With key 12 removed the exception is logged, yet awardInterval reads 15 rather than
        // Config1's 4 and the game still starts.
        Assert.Equal((10f, 15f, true), (Data.bulletSpeed, Data.awardInterval, Data.StartGame));
        // A second config changes planeGrande to 13 but keeps the background and hero sprite set
        // by the first, adds no snow and still fires two bullets.
        Scenes.Send("AndroidToU3dCallBack", Scenes.Config1.Replace("5:1-", "5:13-"));
        Scenes.Run(1);
        Assert.Equal((13, "redaiyulin", "plane1"), (Data.planeGrande, Scenes.Find<SpriteRenderer>("background1").sprite.name, Scenes.Find<SpriteRenderer>("hero").sprite.name));
        Assert.Null(GameObject.Find("snow"));
        Assert.Equal(2, Count("bullet2"));
    }

    [Fact]
    public void Rule_ALaterGameHasNoGuide()
    {
        Play();
        Assert.Null(GameObject.Find("guide"));
        Assert.Equal(("readyGo", true), (Clip("SoundManager"), Scenes.Find<Button>("returnBtn").interactable));
        // A later game records no intro steps or any other Android call.
        Assert.Empty(AndroidJavaObject.calls);
    }
}

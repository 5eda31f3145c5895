// The host's part, as the Unity project and the Android app would do it: the two scenes built in
// code, Android's messages, the player's clicks and drags, and the frames.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The two builders below run when Engine.Load picks them by index after emptying the scene, and
/// each GameObject made here joins Engine.scene in its constructor, so the new scene is whatever
/// these builders create.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This text is sent to AndroidToU3dCallBack when the program gets no command-line argument; a
    /// first argument takes its place.
    /// </summary>
    public const string Config1 = "1:2-2:2-3:1.6-4:1.3-5:1-6:1-7:1-8:1-9:1-10:10-11:15-12:4";
    /// <summary>
    /// The text is read once, from enemies.json next to the program, when the type initializes; if
    /// that file is missing, the type's initializer throws.
    /// </summary>
    public static readonly string EnemyTable = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "enemies.json"));

    public static void Register()
    {
        // Index 0 is the menu and 1 is the game; SceneManager.LoadScene and Application.LoadLevel
        // reach these builders through Engine.Load, and an index with no entry leaves an empty
        // scene.
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Game;
    }

    /// <summary>Runs the frames of some seconds of play.</summary>
    public static void Run(float seconds, float step = 0.05f)
    {
        // The 0.001 margin absorbs float drift in t, so Run(1) gives exactly 20 frames of 0.05 and
        // Run(0.1f) gives 2, and no extra frame runs when the sum lands just short of seconds.
        for (float t = 0; t < seconds - 0.001f; t += step)
        {
            Engine.Frame(step);
        }
    }

    /// <summary>Android's UnitySendMessage to DataInfo.</summary>
    public static void Send(string method, string text) => GameObject.Find("DataInfo").SendMessage(method, text);

    /// <summary>
    /// This finds the first active object with that name, so a button under an inactive parent such
    /// as the store cannot be clicked; the click carries an empty PointerEventData.
    /// </summary>
    public static void Click(string name) => GameObject.Find(name).GetComponent<Button>().OnPointerClick(new PointerEventData());

    /// <summary>A finger on the screen over the world point (x, y).</summary>
    public static void Drag(string name, float x, float y)
    {
        // The point goes through WorldToScreenPoint so that Hero.OnDrag, which converts back,
        // lands the plane on (x, y); with the camera at the origin and 1920 pixels over 10 units,
        // (0.5, -3.5) becomes pixel (636, 288). Only the game scene has a camera.
        GameObject.Find(name).GetComponent<IDragHandler>().OnDrag(new PointerEventData { position = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)) });
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Runs frames until an enemy is on screen.</summary>
    public static GameObject WaitForEnemy()
    {
        GameObject enemy;
        // There is no frame limit, so this returns only once an object tagged Enemy is in
        // Engine.scene; prefabs are not counted because Engine.Prefab took them out of it.
        while ((enemy = Engine.scene.FirstOrDefault(g => g.tag == "Enemy")) == null)
        {
            Engine.Frame(0.05f);
        }
        return enemy;
    }

    /// <summary>Drags the plane onto the target and plays on a moment.</summary>
    public static void FlyInto(GameObject target)
    {
        // This takes the enemy's position of this moment. Two frames follow because the overlap is
        // found only after LateUpdate: Hero.OnTriggerEnter2D sets the flag in the first frame, and
        // Hero.LateUpdate acts on it in the second.
        Drag("hero", target.transform.position.x, target.transform.position.y);
        Run(0.1f);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent; the object is
    /// in the scene as soon as it is constructed, and active false hides it and its children from
    /// GameObject.Find.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new object at the parent's origin that carries one component of type T.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Make(name, parent, active: active).AddComponent<T>();
    /// <summary>
    /// Sprites and clips here carry only a name; a clip's 0.5 length keeps an AudioSource playing
    /// for 10 frames of 0.05 seconds.
    /// </summary>
    static Sprite Blank(string name) => new Sprite { name = name };
    /// <summary>
    /// Names run from name1 to nameN, so Hero.SetPlaneSprite(1) picks plane1.
    /// </summary>
    static List<Sprite> Blanks(string name, int count) => Enumerable.Range(1, count).Select(i => Blank(name + i)).ToList();
    static AudioClip Clip(string name) => new AudioClip { name = name, length = 0.5f };

    static void Menu()
    {
        Transform canvas = Make("Canvas").transform;
        ClickHandler click = Add<ClickHandler>("ClickHandler", canvas);
        click.compositeBtn = Add<Button>("compositeBtn", canvas);
        click.storeBtn = Add<Button>("storeBtn", canvas);
        click.PlayGameBtn = Add<Button>("PlayGameBtn", canvas);
        // The store starts inactive, so its buttons are out of GameObject.Find and of the frame
        // calls until it is activated.
        Store store = Add<Store>("store", canvas, false);
        click.store = store.gameObject;
        store.buildAircraftBtn = Add<Button>("buildAircraftBtn", store.transform);
        store.vipBtn = Add<Button>("vipBtn", store.transform);
        store.CloseBtn = Add<Button>("CloseBtn", store.transform);
        store.buildAircraftList = Make("buildAircraftList", store.transform);
        store.vipList = Make("vipList", store.transform, active: false);
        Transform cards = Add<DropZone>("cards", canvas).transform;
        for (int i = 0; i < 3; i++)
        {
            // This makes three cards at x 0, 100 and 200 under the cards drop zone, each with a
            // Draggable, a LayoutElement 100 wide and a CanvasGroup.
            GameObject card = Make("card" + i, cards, i * 100);
            card.AddComponent<Draggable>();
            card.AddComponent<LayoutElement>().preferredWidth = 100;
            card.AddComponent<CanvasGroup>();
        }
        Add<DropZone>("deck", canvas);
    }

    static void Game()
    {
        // Camera.main looks for the MainCamera tag; the camera stays at the origin with
        // orthographic size 5, so the view spans y from -5 to 5.
        Make("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        bgController bg = Add<bgController>("background");
        bg.background1 = Add<SpriteRenderer>("background1", bg.transform).transform;
        bg.background2 = Add<SpriteRenderer>("background2", bg.transform).transform;
        bg.background1.GetComponent<SpriteRenderer>().sprite = Blank("background");
        bg.snow = Make("snow", bg.transform, active: false);
        bg.cloud = Make("cloud", bg.transform, active: false);
        bg.stone = Make("stone", bg.transform, active: false);
        bg.line = Make("line", bg.transform, active: false);
        // The three bullet prefabs are made once here and shared with the hero below.
        bg.bullet1 = Bullet("bullet1", 1);
        bg.bullet2 = Bullet("bullet2", 2);
        bg.bullet4 = Bullet("bullet4", 4);
        bg.bulletSprits = Blanks("bullet_bg", 5);

        Add<GameManager>("GameManager").gameObject.AddComponent<AudioSource>().clip = Clip("music");
        SoundManager sound = Add<SoundManager>("SoundManager");
        sound.gameObject.AddComponent<AudioSource>();
        sound.attack = Clip("attack");
        sound.dead = Clip("dead");
        sound.readyGo = Clip("readyGo");

        Spawn spawn = Add<Spawn>("Spawn");
        // The spawn point sits just above the top edge of the view at y 5.
        spawn.transform.position = new Vector3(0, 5.5f, 0);
        // Enemy colliders grow with the class: 0.3 for small, 0.5 for middle and 0.8 for big.
        spawn.enemy0Prefab = Enemy(EnemyType.smallEnemy1, 0.3f);
        spawn.enemy1Prefab = Enemy(EnemyType.smallEnemy2, 0.3f);
        spawn.enemy2Prefab = Enemy(EnemyType.middleEnemy1, 0.5f);
        spawn.enemy3Prefab = Enemy(EnemyType.middleEnemy2, 0.5f);
        spawn.enemy4Prefab = Enemy(EnemyType.bigEnemy1, 0.8f);
        spawn.enemy5Prefab = Enemy(EnemyType.bigEnemy2, 0.8f);
        // These are registered under these paths so that Resources.Load returns the prefab before
        // it looks for a PNG file; the tags are the ones Hero.OnTriggerEnter2D checks.
        Resources.prefabs["prefab/award_type_gold"] = Prefab("award_type_gold", "Gold", 0.3f);
        Resources.prefabs["prefab/award_type_diamond"] = Prefab("award_type_diamond", "Diamond", 0.3f);
        Resources.prefabs["prefab/award_type_shield"] = Prefab("award_type_shield", "Shield", 0.3f);

        // The hero starts at (0, -3.5), and the program's drags aim half a unit to the right of
        // that point.
        GameObject heroGo = Make("hero", null, 0, -3.5f);
        heroGo.tag = "Player";
        heroGo.AddComponent<SpriteRenderer>();
        heroGo.AddComponent<Collider2D>().radius = 0.4f;
        Hero hero = heroGo.AddComponent<Hero>();
        hero.bullet1 = bg.bullet1;
        hero.bullet2 = bg.bullet2;
        hero.bullet4 = bg.bullet4;
        hero.planeSprites = Blanks("plane", 30);
        // The shield starts inactive, so its collider takes no part in contacts until Hero turns
        // it on after a Shield pickup.
        hero.shield = Add<PlaneShield>("shield", heroGo.transform, false).gameObject;
        hero.shield.AddComponent<Collider2D>().radius = 1;

        Transform canvas = Make("Canvas").transform;
        // Hero sends ReturnBtnMessage to this object when lives run out, and SendMessage reaches
        // every MonoBehaviour on it that has that method.
        Button returnBtn = Add<Button>("returnBtn", canvas);
        returnBtn.gameObject.AddComponent<ReturnClick>();
        returnBtn.gameObject.AddComponent<AudioSource>().clip = Clip("click");
        ClickHandler_Play play = returnBtn.gameObject.AddComponent<ClickHandler_Play>();
        play.returnBtn = returnBtn;
        play.Popup1 = Make("Popup1", canvas, active: false);
        // The guide starts inactive along with its children; here it gets the hero and the bullet
        // it uses.
        NewPlayerGuide guide = Add<NewPlayerGuide>("guide", canvas, false);
        guide.hero = heroGo.transform;
        guide.bulletPrefab = bg.bullet2;
        guide.bulletSprite = Blank("bullet_guide");
        Make("tip_girl", guide.transform);
        Make("tip_girl_luck", guide.transform, active: false);
        Add<Animator>("guideFinger", guide.transform);
        Make("Image_mark", guide.transform);
        Add<Text>("time_down", guide.transform, false);

        // Send looks this object up by name, so it has to stay active; it links the hero and the
        // guide for the scripts that reach them through DataInfo.
        DataInfo data = Add<DataInfo>("DataInfo");
        data.hero = hero;
        data.guid = guide;
        Test test = Add<Test>("Test", canvas);
        test.button1 = Add<Button>("button1", test.transform);
        test.button2 = Add<Button>("button2", test.transform);
        Add<DownLoadImage>("DownLoadImage");
        Add<Quit>("Quit");
        Add<ReStart>("ReStart");
    }

    /// <summary>
    /// This tags the object, gives it a collider and takes it and its children out of the scene, so
    /// it gets no frames or contacts until Object.Instantiate clones it back in; the go argument
    /// lets Bullet pass an object that already has children.
    /// </summary>
    static GameObject Prefab(string name, string tag, float radius, GameObject go = null)
    {
        go = go ?? Make(name);
        go.tag = tag;
        go.AddComponent<Collider2D>().radius = radius;
        return Engine.Prefab(go);
    }

    static GameObject Enemy(EnemyType type, float radius)
    {
        // The name comes from the enum's numeric value minus one.
        GameObject go = Prefab("enemy" + ((int)type - 1), "Enemy", radius);
        go.AddComponent<Enemy>().enemyType = type;
        go.AddComponent<AudioSource>();
        EnemySound sound = go.AddComponent<EnemySound>();
        sound.attack = Clip("enemy_attack");
        sound.dead = Clip("enemy_dead");
        return go;
    }

    /// <summary>A bullet prefab of row bullets side by side, each a child with its sprite.</summary>
    static GameObject Bullet(string name, int row)
    {
        GameObject go = Make(name);
        go.AddComponent<Bullet>();
        for (int i = 0; i < row; i++)
        {
            // Children are spaced 0.15 apart around the centre: a row of 4 sits at -0.225, -0.075,
            // 0.075 and 0.225, and a row of 1 sits at 0.
            Make(name + "_" + i, go.transform, (i - (row - 1) / 2f) * 0.15f).AddComponent<SpriteRenderer>();
        }
        // The collider radius grows with the row: 0.1, 0.2 or 0.4.
        return Prefab(name, "Bullet", 0.1f * row, go);
    }
}

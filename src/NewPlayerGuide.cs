/*
 * Runs a two-step tutorial for first-time players and reports progress to the Android activity.
 * StartGuid, which DataInfo calls, checks the NewPlayer preference. On first play it stops enemy
 * spawning, locks the pause button and arms step one. Update watches the hero, and a move more
 * than 0.3 units right ends step one. The first SecondGuid call resets the hero and arms step two,
 * where the same move gives a boosted plane and a 30-second countdown. When that ends, or on a
 * later SecondGuid call, the score goes to Android.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewPlayerGuide : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the step-two countdown; nothing resets it, so the countdown runs once per
    /// instance.
    /// </summary>
    private float timeDown = 30;
    private SoundManager soundManager;
    public Transform hero;
    private GameObject tip_girl;
    private GameObject girl_luck;
    private Animator animator;
    private GameObject imageMark;
    private Spawn spawn;
    private Text timeText;
    private Button pausseButton;


    public GameObject bulletPrefab;
    public Sprite bulletSprite;

    private float planeDistanceX;    // 飞机x方向上移动的距离
    private float planeDistanceY;    // 飞机y方向上移动的距离
    private Vector3 startHeroPosition;
    private bool move1;
    private bool move2;
    private bool isStartCountDown;
    /// <summary>
    /// Counts SecondGuid calls; the first arms step two, and any later call ends the guide.
    /// </summary>
    private int newPlayerDeadCount = 0;
    /// <summary>
    /// The activity is fetched once in Start and reused by SecondGuid for its record call.
    /// </summary>
    private AndroidJavaObject ajo;

    void Start()
    {
        tip_girl = transform.Find("tip_girl").gameObject;
        girl_luck = transform.Find("tip_girl_luck").gameObject;
        animator = transform.Find("guideFinger").GetComponent<Animator>();
        imageMark = transform.Find("Image_mark").gameObject;
        spawn = GameObject.Find("Spawn").GetComponent<Spawn>();
        timeText = transform.Find("time_down").GetComponent<Text>();
        // The reference point for the 0.3 rightward threshold; SecondGuid moves the hero back
        // here.
        startHeroPosition = hero.position;
        animator.enabled = true;
        // These calls need the Android player's current activity.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ajo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        ajo.Call("record", "path_intro-key_move_plane_intro-1");
    }

    // Update is called once per frame
    void Update()
    {
        // Only rightward movement passes the checks below, because movement to the left gives a
        // negative distance.
        planeDistanceX = hero.position.x - startHeroPosition.x;
        planeDistanceY = hero.position.y - startHeroPosition.y;
        if (planeDistanceX > 0.3f && move1)
        {
            move1 = false;
            animator.gameObject.SetActive(false);
            tip_girl.SetActive(false);
            imageMark.SetActive(false);
            GameManager._instance.isSpawnEnemy = true;
            GameManager._instance.isFinishMove = true;
            // soundManager is assigned in StartGuid, so StartGuid must run before step one can
            // complete.
            soundManager.SetAudio(3);
        }
        if (planeDistanceX > 0.3f && move2)
        {
            move2 = false;
            girl_luck.SetActive(false);
            imageMark.SetActive(false);
            timeText.gameObject.SetActive(true);
            // The step-two reward writes level 30, two rows of two bullets and higher attack
            // values into the shared settings.
            DataInfo.Instance.planeGrande = 30;
            hero.GetComponent<Hero>().SetFire(2, 2);
            DataInfo.Instance.planeAttack = 20.5f;
            DataInfo.Instance.planeAttackSpeed = 8;
            // Changes the prefab's own renderers, so every bullet spawned afterwards uses
            // bulletSprite.
            SpriteRenderer[] sprs = bulletPrefab.GetComponentsInChildren<SpriteRenderer>();
            for (int i = 0; i < sprs.Length; i++)
            {
                sprs[i].sprite = bulletSprite;
            }
            spawn.isInitData = true;
            GameManager._instance.isSpawnEnemy = true;
            isStartCountDown = true;
        }
        if (isStartCountDown)
        {
            timeDown -= Time.deltaTime;
            if (timeDown >0)
            {
                // "0" rounds to whole seconds: 12.4 shows "12s" and 12.6 shows "13s".
                timeText.text = timeDown.ToString("0")+"s";
               
            }
            else
            {
                // When the countdown ends, the guide does the same handoff as a later SecondGuid
                // call, but leaves this object active.
                GameManager._instance.isPlayedNew = false;
                SendToAndroidGuid();
                pausseButton.interactable = true;
                isStartCountDown = false;
            }
        }
    }

    public void StartGuid()
    {
        // Both lookups happen here, so Update and SecondGuid depend on StartGuid having run first.
        soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        pausseButton = transform.parent.Find("returnBtn").GetComponent<Button>();
        // The flag is written before the tutorial runs, so a player who quits partway through
        // never sees it again; returning players only hear sound 3.
        if (PlayerPrefs.GetInt("NewPlayer") == 1)
        {
            soundManager.SetAudio(3);
            return;
        }
        else
        {
            PlayerPrefs.SetInt("NewPlayer", 1);
        }
        GameManager._instance.isPlayedNew = true;
        pausseButton.interactable = false;
        GameManager._instance.isSpawnEnemy = false;
        move1 = true;
        // Activating the object lets its Start and Update run if it was inactive.
        gameObject.SetActive(true);
    }

    public void SecondGuid()
    {
        newPlayerDeadCount++;
        if (newPlayerDeadCount == 1)
        {
            GameManager._instance.isAllEnemyExplosion = false;
            imageMark.SetActive(true);
            girl_luck.SetActive(true);
            hero.position = startHeroPosition;
            move2 = true;
     
            ajo.Call("record", "path_intro-key_level30_plane_intro-1");
        }
        else
        {
            GameManager._instance.isPlayedNew = false;
            SendToAndroidGuid();
            this.gameObject.SetActive(false);
            pausseButton.interactable = true;
        }
    }

    /// <summary>
    /// Runs while this object is active: losing focus pauses the game, and regaining focus resumes
    /// it.
    /// </summary>
    private void OnApplicationFocus(bool isFocus)
    {
        if (isFocus)
        {
            GameManager._instance.transfromGameState((int)GameState.Runing);
        }
        else
        {
            GameManager._instance.transfromGameState((int)GameState.Pause);
        }
    }

    public void SendToAndroidGuid()
    {
        // Pauses the game first, then passes the score to the activity as a long.
        GameManager._instance.transfromGameState((int)GameState.Pause);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ajo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        ajo.Call("gameOverGuide", (long)GameManager._instance.score);
    }


}

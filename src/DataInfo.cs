/*
 * Holds the game's shared settings and enemy table in a scene-wide singleton that Android
 * callbacks feed. Settings strings arrive through AndroidToU3dCallBack and are queued, and Update
 * handles one per frame. AnalyticalData splits the string into numbered keys, and InitData copies
 * keys 1 to 12 into fields and pushes them to GameManager and Hero. Only the first string applied
 * also sets the background, the plane sprite and the music, and may start the new-player guide.
 * Enemy data arrives separately as JSON through EnemyInformation.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class Info
{
    /// <summary>
    /// 敌机信息
    /// </summary>
    public List<EnemyItem> ememyInforList; //所有敌机信息
}

/// <summary>
/// Every field is a string, so numeric values must be parsed by whoever reads enemyList.
/// </summary>
[Serializable]
public class EnemyItem
{
    /// <summary>
    /// 敌机信息
    /// </summary>
    public string difficult; //难度
    public string grade;   //等级
    public string grow;   //增长数
    public string hp;    // hp
    public string interval;// 子弹间隔时间
    public string score;   // 分数
    public string shape;   // 敌机形状
    public string speed;   // 速度
}
public class DataInfo : MonoBehaviour
{
    /// <summary>
    /// 全局单例
    /// </summary>
    public static DataInfo Instance;
    /// <summary>
    /// 所有敌机信息
    /// </summary>
    public List<EnemyItem> enemyList;
    /// <summary>
    /// 玩家等级
    /// </summary>
    public int playerGrade;
    /// <summary>
    /// 飞机等级
    /// </summary>
    public int planeGrande;
    /// <summary>
    /// 内部子弹数量
    /// </summary>
    public int bulletRow = 1;
    /// <summary>
    /// 外部子弹数量
    /// </summary>
    public int bulletNum = 1;
    /// <summary>
    /// 飞机攻击力
    /// </summary>
    public float planeAttack;
    /// <summary>
    /// 飞机攻击速度
    /// </summary>
    public float planeAttackSpeed;
    /// <summary>
    /// Unity游戏进度
    /// </summary>
    public int _gameState;
    /// <summary>
    /// 玩家可用生命数
    /// </summary>
    public int lifeNum;
    /// <summary>
    /// 玩家显示生命数
    /// </summary>
    public int showLifeNum;
    /// <summary>
    /// 是否播放背景音乐
    /// </summary>
    public bool isMusic;
    /// <summary>
    /// 是否播放其他音乐
    /// </summary>
    public bool isSound;
    /// <summary>
    /// 子弹速度
    /// </summary>
    public float bulletSpeed = 10;
    /// <summary>
    /// 难度间隔时间
    /// </summary>
    public float difficultTime = 30;
    /// <summary>
    /// 奖励出现间隔时间
    /// </summary>
    public float awardInterval = 15; 

    /// <summary>
    /// Raw settings strings waiting to be handled; Update takes at most one per frame, oldest
    /// first.
    /// </summary>
    private List<string> androidQueue = new List<string>();
    /// <summary>
    /// Pairs from the string being handled; AnalyticalData fills it, and InitData reads it and then
    /// clears it.
    /// </summary>
    private Dictionary<string, float> dataDic = new Dictionary<string, float>();
    public Hero hero;
    public NewPlayerGuide guid;
    private bgController bgc;
    /// <summary>
    /// Counts the settings strings applied; the value 1 marks the first one, which does the
    /// one-time setup.
    /// </summary>
    private int count = 0;
    private string infoStr;
    private Enemy enemy;
    public bool StartGame = false;
    void Awake()
    {
        // Set in Awake so other components can reach DataInfo.Instance from their own Start.
        Instance = this;
        // An object named "background" with a bgController must exist when this Awake runs.
        bgc = GameObject.Find("background").GetComponent<bgController>();
    }

    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Remove deletes the first entry equal to infoStr, and that is the entry at index 0 just
        // read.
        if (androidQueue.Count > 0)
        {
            infoStr = androidQueue[0];
            if (infoStr != null)
            {
                AnalyticalData(infoStr);
                InitData();
            }
            androidQueue.Remove(infoStr);            
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
        // Does nothing when the last string produced no pairs.
        if (dataDic.Count > 0)
        {
            count++;
            // A missing key throws at that key: fields assigned before it keep their new values,
            // later fields keep their old ones, and the steps after the catch still run.
            try
            {
                bulletRow = (int)dataDic["1"];
                bulletNum = (int)dataDic["2"];
                planeAttack = dataDic["3"];
                planeAttackSpeed = dataDic["4"];
                planeGrande = (int)dataDic["5"];
                lifeNum = (int)dataDic["6"];
                _gameState = (int)dataDic["7"];
                // Keys 8 and 9 are flags, where 1 means on and any other value means off; for
                // example "8:1" turns music on.
                isMusic = ((int)dataDic["8"]) == 1 ? true : false;
                isSound = ((int)dataDic["9"]) == 1 ? true : false;
                bulletSpeed = dataDic["10"];
                difficultTime = dataDic["11"];
                awardInterval = dataDic["12"];
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
            // Clearing is needed because Dictionary.Add throws on a key that is already present,
            // and every string reuses keys 1 to 12.
            dataDic.Clear();
            GameManager._instance.transfromGameState(_gameState);
            hero.SetFire(bulletRow, bulletNum);
            GameManager._instance.CalculateLifeCount(lifeNum);
            // One-time setup runs on the first applied string only; later strings update only fire
            // pattern, lives and game state.
            if (count == 1)
            {
                bgc.ChangeBg(planeGrande);
                StartGame = true;
                hero.SetPlaneSprite(planeGrande);
                GameManager._instance.transform.GetComponent<AudioSource>().enabled = isMusic;
                // The guide starts unless the incoming state is Quit.
                if (_gameState != (int)GameState.Quit)
                {
                    guid.StartGuid();
                }
            }
        }
    }

    /// <summary>
    /// Parses key:value parts joined by '-', so "1:2-2:3" gives {"1": 2, "2": 3}. Because '-' is
    /// the separator, a negative value splits into a part with no ':' and throws at datas[1]. A
    /// repeated key makes Add throw, and Convert.ToSingle reads numbers in the current culture's
    /// format.
    /// </summary>
    private void AnalyticalData(string str)
    {
        string[] strs = str.Split('-');
        for (int i = 0; i < strs.Length; i++)
        {
            string[] datas = strs[i].Split(':');
            dataDic.Add(datas[0], Convert.ToSingle(datas[1]));
        }
    }
    /// <summary>
    /// 安卓传入数据的回掉函数
    /// </summary>
    /// <param name="str">传入的数据</param>
    public void AndroidToU3dCallBack(string str)
    {
        // Only queues the string; all parsing and applying happens later in Update.
        infoStr = str;
        androidQueue.Add(str);

    }

    /// <summary>
    /// 解析安卓传入的json数据
    /// </summary>
    /// <param name="str">数据</param>
    public void EnemyInformation(string str)
    {
        if (str != null)
        {
            // JsonUtility matches JSON keys to field names, so the incoming key must be spelled
            // exactly as ememyInforList.
            Info info = JsonUtility.FromJson<Info>(str);
            enemyList = info.ememyInforList;
        }
    }
}

/*
 * Spawns enemy planes and award pickups on timers while GameManager allows spawning and DataInfo
 * reports the game started. Start loads the award prefabs and seeds enemyVariable with default
 * values. The first active Update replaces those values with level-based settings from DataInfo.
 * Each frame then advances six independent timers, each instantiating one enemy prefab at a random
 * x on the spawner's y. A difficulty timer shrinks all six intervals, and an award timer drops a
 * random pickup type from awardList until every type reaches its cap.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生成方式
/// </summary>
public class Spawn : MonoBehaviour
{
    public GameObject enemy0Prefab;//敌机预制件
    public GameObject enemy1Prefab;
    public GameObject enemy2Prefab;
    public GameObject enemy3Prefab;
    public GameObject enemy4Prefab;
    public GameObject enemy5Prefab;
    private GameObject awardTypeGoldPrefab;//金币预制件
    private GameObject awardTypeDiamondPrefab;
    private GameObject awardTypeShieldPrefab;
    /// <summary>
    /// Keys "1"-"6" hold the spawn intervals in seconds for the six enemy timers; keys "7"-"12"
    /// hold the fraction that ChangeRate removes from the interval six keys lower.
    /// </summary>
    private Dictionary<string, float> enemyVariable = new Dictionary<string, float>();//敌机参数容器
    /// <summary>
    /// While true, the next active Update reloads awardInterval, enemyVariable and _difficultTime
    /// from DataInfo and then clears the flag, so setting it true again forces a reload.
    /// </summary>
    internal bool isInitData = true;
    private float startPauseTime = 2;//开场静止时间
    private float enemyTimer;//计时器
    private float enemy00Timer;
    private float enemy01Timer;
    private float enemy10Timer;
    private float enemy11Timer;
    private float enemy20Timer;
    private float enemy21Timer;
    /// <summary>
    /// Seconds of active play between ChangeRate calls; DataInfo.difficultTime replaces it on init.
    /// </summary>
    private float _difficultTime = 30;//30秒难度系数倍增
    private float awardTimer;//奖励投放时间计时器
    /// <summary>
    /// Holds the AwardTypd values still eligible to drop. After 10 gold, 2 diamond and 3 shield
    /// drops, each type has been removed, and awards stop.
    /// </summary>
    private List<int> awardList = new List<int> { 0, 1, 2 };//奖励类别呢
    private int RangeMax = 3;//投放范围
    private int goldCount;//合金弹计数
    private int diamondCount;//镭射弹计数
    private int shieldCount;//护盾计数
    private float awardInterval = 15;//奖励投放计时
    private int countDown = 30;//获奖倒计时
    private AndroidJavaObject ajo;

    private void Start()
    {
        awardTypeGoldPrefab = Resources.Load("prefab/award_type_gold") as GameObject;
        awardTypeDiamondPrefab = Resources.Load("prefab/award_type_diamond") as GameObject;
        awardTypeShieldPrefab = Resources.Load("prefab/award_type_shield") as GameObject;
        // Dictionary.Add throws on a duplicate key, so these default seeds depend on Start running
        // once per component.
        enemyVariable.Add("1", 2);
        enemyVariable.Add("2", 4);
        enemyVariable.Add("3", 6);
        enemyVariable.Add("4", 7);
        enemyVariable.Add("5", 9);
        enemyVariable.Add("6", 14);
        enemyVariable.Add("7", 0.1f);
        enemyVariable.Add("8", 0.1f);
        enemyVariable.Add("9", 0.1f);
        enemyVariable.Add("10", 0.1f);
        enemyVariable.Add("11", 0.1f);
        enemyVariable.Add("12", 0.1f);

        // Fetches the current Android activity through UnityPlayer's static currentActivity field.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ajo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    private void Update()
    {
        // When spawning is off, no timer advances, so each one resumes from its stored value
        // later.
        if (!GameManager._instance.isSpawnEnemy)
            return;
        if (DataInfo.Instance.StartGame)//开始计时器
        {
            if (isInitData)
            {
                awardInterval = DataInfo.Instance.awardInterval;//获取奖励获得间隔
                int planeGrande = DataInfo.Instance.planeGrande;//获取飞机等级
                List<EnemyItem> eList = DataInfo.Instance.enemyList;
                // Integer division groups plane levels in sixes: levels 1-6 give 1 and levels 7-12
                // give 2. With gradeTime 2, eIndex runs 6..11, so enemyList must hold at least
                // gradeTime*6 items.
                int gradeTime = (planeGrande - 1) / 6 + 1;//获取升级次数
                for (int i = 1; i < 7; i++)
                {
                    //数据存放在key1-6，生成敌机计时器；key7-12：生成敌机时间递减计时器
                    int eIndex = i + (gradeTime - 1) * 6 - 1;
                    enemyVariable[i + string.Empty] = System.Convert.ToSingle(eList[eIndex].interval);
                    enemyVariable[(i + 6) + string.Empty] = System.Convert.ToSingle(eList[eIndex].grow);
                }
                _difficultTime = DataInfo.Instance.difficultTime;
                isInitData = false;
            }
            enemyTimer += Time.deltaTime;
            awardTimer += Time.deltaTime;
            enemy00Timer += Time.deltaTime;
            // Each timer fires at most once per frame and resets to zero instead of subtracting
            // the interval, so any time past the threshold is discarded.
            if (enemy00Timer > enemyVariable["1"])
            {
                createEnemy0();
                enemy00Timer = 0;
            }
            enemy01Timer += Time.deltaTime;
            if (enemy01Timer > enemyVariable["2"])
            {
                createEnemy0_1();
                enemy01Timer = 0;
            }
            enemy10Timer += Time.deltaTime;
            if (enemy10Timer > enemyVariable["3"])
            {
                createEnemy1();
                enemy10Timer = 0;
            }
            enemy11Timer += Time.deltaTime;
            if (enemy11Timer > enemyVariable["4"])
            {
                createEnemy1_1();
                enemy11Timer = 0;
            }
            enemy20Timer += Time.deltaTime;
            if (enemy20Timer > enemyVariable["5"])
            {
                createEnemy2();
                enemy20Timer = 0;
            }
            enemy21Timer += Time.deltaTime;
            if (enemy21Timer > enemyVariable["6"])
            {
                createEnemy2_1();
                enemy21Timer = 0;
            }
            // Every _difficultTime seconds, all six spawn intervals shrink at once.
            if (enemyTimer > _difficultTime)
            {
                ChangeRate();
                enemyTimer = 0;
            }
            // While these conditions fail, awardTimer keeps growing, so a drop comes on the first
            // frame they hold again.
            if (awardTimer > awardInterval && awardList.Count > 0 && !GameManager._instance.isPlayedNew)
            {
                // Indexing the remaining entries gives each still-eligible type an equal chance.
                int randomIndex = Random.Range(0, awardList.Count);
                if (awardList[randomIndex] == (int)AwardTypd.gold)
                {
                    //产生合金弹（金币）
                    CreateAwardType_gold();
                    
                }
                else if (awardList[randomIndex] == (int)AwardTypd.diamond)
                {
                    //产生镭射弹（钻石）
                    CreateAwardType_diamond();
                }
                else if (awardList[randomIndex] == (int)AwardTypd.shield)
                {
                    //产生护盾
                    createAwardType_shield();
                }
                awardTimer = 0;
            }
        }
    }

     

    /// <summary>
    /// 随着时间的推移改变难度参数
    /// </summary>
    private void ChangeRate()
    {
        for (int i = 1; i < 7; i++)
        {
            // Each step removes a fixed fraction, so intervals shrink geometrically. For example,
            // 2 s with 0.1 becomes 1.8 s and then 1.62 s.
            enemyVariable[i + string.Empty] -= enemyVariable[i + string.Empty] * enemyVariable[(i + 6) + string.Empty];
            // Clamps the interval to a floor of 0.1 s, which also catches a growth value of 1 or
            // more that would otherwise drive it to zero or below.
            enemyVariable[i + string.Empty] = Mathf.Max(0.1f, enemyVariable[i + string.Empty]);
        }
    }

    /// <summary>
    /// 创建小敌机1
    /// </summary>
    public void createEnemy0()
    {
        // Spawn width narrows with enemy size: ±1.88 for the small ones, ±1.76 for the medium ones
        // and ±1.2 for the large ones. Height comes from this spawner, with z at 0 and no
        // rotation.
        float _randomX = Random.Range(-1.88f, 1.88f);
        Instantiate(enemy0Prefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
    }

    /// <summary>
    /// 创建小敌机2
    /// </summary>
    public void createEnemy0_1()
    {
        float _randomX = Random.Range(-1.88f, 1.88f);
        Instantiate(enemy1Prefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
    }

    /// <summary>
    /// 创建中敌机1
    /// </summary>
    public void createEnemy1()
    {
        float _randomX = Random.Range(-1.76f, 1.76f);
        Instantiate(enemy2Prefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
    }

    /// <summary>
    /// 创建中敌机2
    /// </summary>
    public void createEnemy1_1()
    {
        float _randomX = Random.Range(-1.76f, 1.76f);
        Instantiate(enemy3Prefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
    }

    /// <summary>
    /// 创建大敌机1
    /// </summary>
    public void createEnemy2()
    {
        float _randomX = Random.Range(-1.2f, 1.2f);
        Instantiate(enemy4Prefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
    }
    /// <summary>
    /// 创建大敌机2
    /// </summary>
    public void createEnemy2_1()
    {
        float _randomX = Random.Range(-1.2f, 1.2f);
        Instantiate(enemy5Prefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
    }

    /// <summary>
    /// 创建合金弹
    /// </summary>
    public void CreateAwardType_gold()
    {
        // The count rises before the cap check, so the tenth gold drop still spawns and then
        // removes gold from the pool.
        goldCount++;
        float _randomX = Random.Range(-1.83f, 1.83f);
        Instantiate(awardTypeGoldPrefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
        // Reports each gold appearance through GameManager as a "record" event.
        GameManager._instance.SendToAndroid_U2A("record", "event-gold_appear");
        if (goldCount == 10)
        {
            awardList.Remove((int)AwardTypd.gold);
        }
    }

    /// <summary>
    /// 创建镭射弹
    /// </summary>
    public void CreateAwardType_diamond()
    {
        diamondCount++;
        float _randomX = Random.Range(-1.83f, 1.83f);
        Instantiate(awardTypeDiamondPrefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
        GameManager._instance.SendToAndroid_U2A("record", "event-diamond_appear");

        // Diamonds stop after the second drop.
        if (diamondCount == 2)
        {
            awardList.Remove((int)AwardTypd.diamond);
        }
    }
    /// <summary>
    /// 创建护盾
    /// </summary>
    public void createAwardType_shield()
    {
        shieldCount++;
        float _randomX = Random.Range(-1.83f, 1.83f);
        Instantiate(awardTypeShieldPrefab, new Vector3(_randomX, this.transform.position.y, 0), Quaternion.identity);
        GameManager._instance.SendToAndroid_U2A("record", "event-shield_appear");
        // Shields stop after the third drop.
        if (shieldCount == 3)
        {
            awardList.Remove((int)AwardTypd.shield);
        }
    }

}
/// <summary>
/// 游戏状态枚举
/// </summary>
public enum GameState
{
    Runing = 1,
    Quit = 2,
    Pause = 3,
    Restart = 4,
}
/// <summary>
/// 敌机类型枚举
/// </summary>
public enum EnemyType
{
    smallEnemy1 = 1,
    smallEnemy2 = 2,
    middleEnemy1 = 3,
    middleEnemy2 = 4,
    bigEnemy1 = 5,
    bigEnemy2 = 6,
}
/// <summary>
/// 奖励类别枚举
/// </summary>
public enum AwardTypd
{
    /// <summary>
    /// These values match the initial awardList entries, so the casts in Update and the Remove
    /// calls find them.
    /// </summary>
    gold = 0,
    diamond = 1,
    shield = 2,
}

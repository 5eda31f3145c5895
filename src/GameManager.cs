/*
 * Holds the running score, kill counts, lives, play time and state flags in a static singleton
 * that enemies and other scripts write to. Awake must run first, because it sets _instance and
 * fetches the Android activity that SendToAndroid_U2A calls through. Play time only grows while
 * DataInfo reports the game as started. Game-state requests change Unity's time scale, quit the
 * app, or reload scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏管理：分数、奖励、击毁数、生命数与游戏状态
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// 全局单例
    /// </summary>
    public static GameManager _instance;
    public int score;
    public int awardGold;
    public int awardDiamond;
    public int smallCount;
    public int middleCount;
    public int bigCount;
    /// <summary>
    /// 游戏时长（秒）
    /// </summary>
    public float gameTime;
    /// <summary>
    /// 玩家剩余生命数
    /// </summary>
    public int lifeCount;
    /// <summary>
    /// 是否生成敌机
    /// </summary>
    public bool isSpawnEnemy = true;
    /// <summary>
    /// 新手引导是否已移动飞机
    /// </summary>
    public bool isFinishMove;
    /// <summary>
    /// 是否在新手引导中
    /// </summary>
    public bool isPlayedNew;
    /// <summary>
    /// 是否所有敌机爆炸
    /// </summary>
    public bool isAllEnemyExplosion;
    private AndroidJavaObject ajo;

    void Awake()
    {
        // Whichever GameManager wakes last replaces the static instance. After a restart loads
        // scene 1 again, the fresh instance starts with its counts reset.
        _instance = this;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ajo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void Update()
    {
        if (DataInfo.Instance.StartGame)
        {
            // Time.deltaTime is scaled, so time spent paused at timeScale 0 is not counted.
            gameTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// 改变游戏状态
    /// </summary>
    /// <param name="state">1运行，2退出，3暂停，4重新开始</param>
    public void transfromGameState(int state)
    {
        // Numbers that match no GameState case are ignored.
        switch ((GameState)state)
        {
            case GameState.Runing:
                Time.timeScale = 1;
                break;
            case GameState.Pause:
                // A timeScale of 0 makes Time.deltaTime zero, which freezes bullet and enemy
                // movement as well as gameTime.
                Time.timeScale = 0;
                break;
            case GameState.Quit:
                Application.Quit();
                break;
            case GameState.Restart:
                SceneManager.LoadScene(1);
                break;
        }
    }

    /// <summary>
    /// 记录玩家生命数
    /// </summary>
    public void CalculateLifeCount(int lifeNum)
    {
        lifeCount = lifeNum;
    }

    /// <summary>
    /// 发送消息给安卓
    /// </summary>
    public void SendToAndroid_U2A(string method, object value)
    {
        // The value goes to the Android method as its single argument.
        ajo.Call(method, value);
    }
}

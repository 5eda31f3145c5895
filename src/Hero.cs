/*
 * Moves the player's plane to wherever it is dragged, fires volleys of the chosen bullet prefab on
 * a timer, and reacts to what it touches. SetFire must be called before any shot, since Update
 * returns while no prefab is chosen; the interval comes from DataInfo.Instance.planeAttackSpeed.
 * Touching a live enemy only sets GameManager's isAllEnemyExplosion flag, and the next LateUpdate
 * that runs consumes it: with isPlayedNew it hands over to the guide's SecondGuid, otherwise it
 * takes a life and, at zero, sends ReturnBtnMessage to returnBtn. Gold and diamond pickups raise
 * GameManager's counts and a shield pickup shows the shield; each pickup is then destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 玩家飞机
/// </summary>
public class Hero : MonoBehaviour, IDragHandler
{
    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject bullet4;
    /// <summary>
    /// 1-30级飞机图片
    /// </summary>
    public List<Sprite> planeSprites;
    /// <summary>
    /// 护盾
    /// </summary>
    public GameObject shield;
    private GameObject bulletPrefab;
    private int bulletNum;
    private float fireTimer;

    void Update()
    {
        if (bulletPrefab == null)
        {
            return;
        }
        fireTimer += Time.deltaTime;
        // A volley fires once the time reaches 1 / planeAttackSpeed; resetting to zero drops any
        // excess.
        if (fireTimer < 1 / DataInfo.Instance.planeAttackSpeed)
        {
            return;
        }
        fireTimer = 0;
        for (int i = 0; i < bulletNum; i++)
        {
            // Bullets spread 0.4 apart and centred, so three sit at x -0.4, 0 and 0.4, all 0.6
            // above the plane.
            Vector3 offset = new Vector3((i - (bulletNum - 1) / 2f) * 0.4f, 0.6f, 0);
            Instantiate(bulletPrefab, transform.position + offset, Quaternion.identity);
        }
    }

    /// <summary>
    /// 所有敌机爆炸后的一帧：新手引导或者扣除生命
    /// </summary>
    void LateUpdate()
    {
        if (!GameManager._instance.isAllEnemyExplosion)
        {
            return;
        }
        GameManager._instance.isAllEnemyExplosion = false;
        if (GameManager._instance.isPlayedNew)
        {
            DataInfo.Instance.guid.SecondGuid();
            return;
        }
        GameManager._instance.CalculateLifeCount(GameManager._instance.lifeCount - 1);
        if (GameManager._instance.lifeCount <= 0)
        {
            GameObject.Find("returnBtn").SendMessage("ReturnBtnMessage");
        }
    }

    /// <summary>
    /// 设置子弹
    /// </summary>
    /// <param name="bulletRow">内部子弹数量：1，2，4</param>
    /// <param name="bulletNum">外部子弹数量</param>
    public void SetFire(int bulletRow, int bulletNum)
    {
        // Any row other than 4 or 2 falls back to bullet1.
        bulletPrefab = bulletRow == 4 ? bullet4 : bulletRow == 2 ? bullet2 : bullet1;
        this.bulletNum = bulletNum;
    }

    /// <summary>
    /// 设置飞机图片
    /// </summary>
    /// <param name="planeGrade">飞机等级1-30</param>
    public void SetPlaneSprite(int planeGrade)
    {
        // Grades 1 to 30 map to indexes 0 to 29.
        GetComponent<SpriteRenderer>().sprite = planeSprites[planeGrade - 1];
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = (Vector2)Camera.main.ScreenToWorldPoint(eventData.position);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy" && other.GetComponent<Enemy>().isDeath == false)
        {
            GameManager._instance.isAllEnemyExplosion = true;
        }
        else if (other.tag == "Gold")
        {
            GameManager._instance.awardGold++;
            Destroy(other.gameObject);
        }
        else if (other.tag == "Diamond")
        {
            GameManager._instance.awardDiamond++;
            Destroy(other.gameObject);
        }
        else if (other.tag == "Shield")
        {
            shield.SetActive(true);
            Destroy(other.gameObject);
        }
    }
}

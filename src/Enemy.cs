/*
 * Each enemy reads its hp, speed and score from DataInfo at start and moves down every frame. It
 * takes hits from colliders tagged Bullet, and when its hp runs out it adds its score and a kill
 * count to GameManager. The global explosion flag on GameManager kills every enemy the same way.
 */
using UnityEngine;

/// <summary>
/// 敌机
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// 敌机类型
    /// </summary>
    public EnemyType enemyType;
    public bool isDeath = false;
    private float hp;
    private float speed;
    private int score;

    void Start()
    {
        //与Spawn相同：按飞机等级取敌机信息
        int gradeTime = (DataInfo.Instance.planeGrande - 1) / 6 + 1;
        // The list holds six entries per grade tier. For example, grade 8 gives tier (8-1)/6+1 =
        // 2, so an enemyType of value 1 reads index 1+6-1 = 6.
        EnemyItem item = DataInfo.Instance.enemyList[(int)enemyType + (gradeTime - 1) * 6 - 1];
        hp = System.Convert.ToSingle(item.hp);
        speed = System.Convert.ToSingle(item.speed);
        score = System.Convert.ToInt32(item.score);
    }

    void Update()
    {
        // Enemies killed this way still add score and counts through toDie.
        if (GameManager._instance.isAllEnemyExplosion)
        {
            toDie();
            return;
        }
        transform.position += Vector3.down * speed * Time.deltaTime;
        // Enemies that leave below y -6 are removed without score or count.
        if (transform.position.y < -6)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The isDeath check stops a second bullet from scoring on an enemy that is already dying,
        // because Destroy only takes effect at the end of the frame.
        if (other.tag == "Bullet" && !isDeath)
        {
            Destroy(other.gameObject);
            hp -= DataInfo.Instance.planeAttack;
            if (hp <= 0)
            {
                toDie();
            }
            else
            {
                GetComponent<EnemySound>().SetAudio(1);
            }
        }
    }

    /// <summary>
    /// 敌机死亡：加分，计数，死亡音效
    /// </summary>
    public void toDie()
    {
        // Bullets and the explosion flag can both reach this, so the guard keeps score and counts
        // from being added twice.
        if (isDeath)
        {
            return;
        }
        isDeath = true;
        GameManager._instance.score += score;
        // The counts rely on the enum order: small types come before middle types, and middle
        // types come before big ones.
        if (enemyType <= EnemyType.smallEnemy2)
        {
            GameManager._instance.smallCount++;
        }
        else if (enemyType <= EnemyType.middleEnemy2)
        {
            GameManager._instance.middleCount++;
        }
        else
        {
            GameManager._instance.bigCount++;
        }
        GetComponent<EnemySound>().SetAudio(2);
        Destroy(gameObject);
    }
}

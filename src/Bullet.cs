/*
 * Moves each bullet up every frame at the shared bullet speed and destroys it once above y 6.
 */
using UnityEngine;

/// <summary>
/// 子弹：以DataInfo.bulletSpeed向上飞，飞出屏幕后销毁
/// </summary>
public class Bullet : MonoBehaviour
{
    void Update()
    {
        transform.position += Vector3.up * DataInfo.Instance.bulletSpeed * Time.deltaTime;
        if (transform.position.y > 6)
        {
            Destroy(gameObject);
        }
    }
}

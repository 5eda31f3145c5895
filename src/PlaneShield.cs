using UnityEngine;

public class PlaneShield : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The isDeath check keeps an enemy that is already dying from being killed twice.
        if (other.tag == "Enemy" && other.GetComponent<Enemy>().isDeath == false)
        {
            other.GetComponent<Enemy>().toDie();
            return;
        }

    }
}

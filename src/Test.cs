using UnityEngine;

using UnityEngine.UI;

public class Test : MonoBehaviour
{
    public Button button1;
    public Button button2;

    // Start is called before the first frame update
    void Start()
    {
        // Each button sends one fixed configuration string to DataInfo.
        button1.onClick.AddListener(delegate ()
        {
            TestStart1();
        });
        button2.onClick.AddListener(delegate ()
        {
            TestStart2();
        });

    }

    /// <summary>
    /// 配置2
    /// </summary>
    private void TestStart2()
    {
        // Pairs are key:value joined by '-'. This set differs from configuration 1 only at keys 1,
        // 2, 7, 10 and 11.
        DataInfo.Instance.AndroidToU3dCallBack("1:4-2:4-3:1.6-4:1.3-5:1-6:1-7:5-8:1-9:1-10:2-11:2-12:4");
    }

    /// <summary>
    /// 配置1
    /// </summary>
    private void TestStart1()
    {
        DataInfo.Instance.AndroidToU3dCallBack("1:2-2:2-3:1.6-4:1.3-5:1-6:1-7:1-8:1-9:1-10:10-11:15-12:4");
    }

    // Update is called once per frame
    void Update()
    {

    }
}

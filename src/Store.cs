/*
 * Runs the store panel as two tabs. The build-aircraft button and the VIP button each show their
 * own list and hide the other. The close button deactivates the whole store object, which
 * ClickHandler shows again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
    public Button buildAircraftBtn;
    public Button vipBtn;
    public Button CloseBtn;
    public GameObject vipList;
    public GameObject buildAircraftList;
    // Start is called before the first frame update
    void Start()
    {
        buildAircraftBtn.onClick.AddListener(() =>
        {
            OpenbuildAircraft();
        });
        vipBtn.onClick.AddListener(() =>
        {
            OpenVip();
        });
        CloseBtn.onClick.AddListener(() =>
        {
            CloseStore();
        });

    }

    private void OpenbuildAircraft()
    {
        buildAircraftList.SetActive(true);
        vipList.SetActive(false);
    }
    private void OpenVip()
    {
        buildAircraftList.SetActive(false);
        vipList.SetActive(true);
    }
    private void CloseStore()
    {
        // Deactivating the object hides both lists with it; whichever tab was last open is still
        // showing when the store reopens.
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Hooks the return button so that each click shows Popup1; nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickHandler_Play : MonoBehaviour
{
    public Button returnBtn;
    public GameObject Popup1;
    void Start()
    {
        returnBtn.onClick.AddListener(() =>
        {
            ReturnPopUp();
        });

    }

    private void ReturnPopUp()
    {
        Popup1.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

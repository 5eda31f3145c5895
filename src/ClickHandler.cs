/*
 * Wires the menu's store and play buttons: the store button shows the store object, and the play
 * button loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ClickHandler : MonoBehaviour
{
    public Button compositeBtn;
    public Button storeBtn;
    public Button PlayGameBtn;
    public GameObject store;
    void Start()
    {
        storeBtn.onClick.AddListener(() =>
        {
            OpenStore();
        });
        PlayGameBtn.onClick.AddListener(() =>
        {
            PlayGame();
        });
    }


    private void OpenStore()
    {
        store.SetActive(true);
    }

    private void PlayGame()
    {
        // Loads by build index, so the gameplay scene must stay at index 1 in the build settings.
        SceneManager.LoadScene(1);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

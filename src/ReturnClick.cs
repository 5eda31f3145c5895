/*
 * On its button's click, pauses the game, plays a click sound if sound is on, and opens an Android
 * dialog with the run's score, rewards and enemy counts. It then reports the play time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReturnClick : MonoBehaviour
{
    /// <summary>
    /// ReturnBtnMessage clears this just before calling ReturnBtn, so that call skips the sound and
    /// sets the flag back to true.
    /// </summary>
    private bool isPlayClickAudio = true;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(()=>
        {
            ReturnBtn();
        });
    }

    private void ReturnBtn()
    {
        if(isPlayClickAudio)
        {
            if (DataInfo.Instance.isSound)
            {
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            isPlayClickAudio = true;
        }
        GameManager._instance.transfromGameState((int)GameState.Pause);
        // Builds key:value pairs joined by '-'; with score 120 and 5 gold the string starts
        // "1:120-2:5-3:".
        string message = "1:"+GameManager._instance.score + "-2:" + GameManager._instance.awardGold
            + "-3:" + GameManager._instance.awardDiamond + "-4:" +GameManager._instance.smallCount + "-5:"+GameManager._instance.middleCount + "-6:"
            +GameManager._instance.bigCount;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ajo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        ajo.Call("startGainSpeedDialog",message);
        GameManager._instance.SendToAndroid_U2A("recordPlayGameTimes", (long)GameManager._instance.gameTime);
    }

    private void ReturnBtnMessage()
    {
        isPlayClickAudio = false;
        ReturnBtn();
    }

}

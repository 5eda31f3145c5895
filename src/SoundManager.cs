using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// 攻击音效
    /// </summary>
    public AudioClip attack;
    /// <summary>
    /// 死亡音效
    /// </summary>
    public AudioClip dead;
    /// <summary>
    /// 倒计时音效
    /// </summary>
    public AudioClip readyGo;
    private AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// 设置音效
    /// </summary>
    /// <param name="i">1为嘟嘟嘟音效，2为死亡音效，3为倒计时音效</param>
    public void SetAudio(int i)
    {
        // Both methods honour the sound setting, so DataInfo.Instance must exist first.
        if (!DataInfo.Instance.isSound)
        {
            return;
        }
        // A clip that is already playing is never interrupted. The request is dropped, not queued.
        if (audioSource.isPlaying)
        {
            return;
        }
        // Codes other than 1, 2 and 3 are ignored.
        if (i == 1)
        {
            audioSource.clip = attack;
            audioSource.Play();
        }
        else if (i == 2)
        {
            audioSource.clip = dead;
            audioSource.Play();
        }
        else if (i == 3)
        {
            audioSource.clip = readyGo;
            audioSource.Play();
        }
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="clip">音效</param>
    public void PlayAudio(AudioClip clip)
    {
        if (!DataInfo.Instance.isSound)
        {
            return;
        }
        // Unlike SetAudio, this cuts off whatever is playing.
        audioSource.clip = clip;
        audioSource.Play();
    }
}

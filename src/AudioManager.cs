using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public bool playAmbinet;

    [SerializeField] private AudioSource levelBGM;
    [SerializeField] private AudioSource failedBGM;
    [SerializeField] private AudioSource ambience;

    private void Awake() => instance = this;

    private void Update()
    {
        if (playAmbinet && !ambience.isPlaying) ambience.Play();
        else if (!playAmbinet && ambience.isPlaying) ambience.Stop();
    }

    public void ReturnBGM()
    {
        if (!levelBGM.isPlaying) levelBGM.Play();
    }

    public void PlayFailedBGM()
    {
        levelBGM.Stop();
        failedBGM.Play();
    }

    public void StopFailedBGM() => failedBGM.Stop();
}

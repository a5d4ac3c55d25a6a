using UnityEngine;

/// <summary>
/// Music and click sounds. The first instance survives scene loads; later copies destroy
/// themselves. soundOn and musicOn are 1 when on.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public static int soundOn = 1;
    public static int musicOn = 1;
    public AudioSource menuMusic;
    public AudioSource gameplayMusic;
    public AudioSource buttonClick;
    public AudioSource buttonClick2;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void Play_ButtonClick()
    {
        if (soundOn == 1)
        {
            buttonClick.Play();
        }
    }

    public void Play_ButtonClick2()
    {
        if (soundOn == 1)
        {
            buttonClick2.Play();
        }
    }

    public void Stop_MenuMusic()
    {
        menuMusic.Stop();
    }
}

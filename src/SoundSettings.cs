using UnityEngine;

/// <summary>
/// The main menu's sound button. soundOff shows while sound is off.
/// </summary>
public class SoundSettings : MonoBehaviour
{
    public GameObject soundOff;

    /// <summary>
    /// Turns sound off or on; the music is muted with it.
    /// </summary>
    public void ChangeSound()
    {
        SoundManager.soundOn = SoundManager.soundOn == 1 ? 0 : 1;
        soundOff.active = SoundManager.soundOn == 0;
        SoundManager.Instance.menuMusic.mute = SoundManager.soundOn == 0;
        SoundManager.Instance.gameplayMusic.mute = SoundManager.soundOn == 0;
        SoundManager.Instance.Play_ButtonClick();
    }
}

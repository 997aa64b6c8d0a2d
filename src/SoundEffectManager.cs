/*
 * Awake stores the instance in a static field for the menus. Playing starts the music only if
 * sound is on and it isn't already playing, so repeated calls don't restart it.
 */
using UnityEngine;

/// <summary>
/// Plays the menu music in the menu scene.
/// </summary>
public class SoundEffectManager : MonoBehaviour
{
    public static SoundEffectManager instance;

    public AudioSource menuBackgroundSound;

    void Awake()
    {
        instance = this;
    }

    public void playMenuBackgroundSound()
    {
        if (ControllerScript.isSoundOn() && !menuBackgroundSound.isPlaying)
        {
            menuBackgroundSound.Play();
        }
    }

    public void stopMenuBackgroundSound()
    {
        menuBackgroundSound.Stop();
    }
}

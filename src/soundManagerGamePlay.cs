using UnityEngine;

/// <summary>
/// Plays the gameplay music and the button, level fail and level complete sounds.
/// </summary>
public class soundManagerGamePlay : MonoBehaviour
{
    public AudioSource gamePlaySound, buttonClickedSound, levelFailSound, levelCompleteSound;

    public void playGp(bool play)
    {
        if (play)
        {
            gamePlaySound.Play();
        }
        else
        {
            gamePlaySound.Stop();
        }
    }

    public void playButtonClickedSound()
    {
        buttonClickedSound.Play();
    }

    public void playLevelFail()
    {
        levelFailSound.Play();
    }

    public void playLevelComplete()
    {
        levelCompleteSound.Play();
    }
}

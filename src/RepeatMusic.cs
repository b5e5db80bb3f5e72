/*
 * Keeps music going across scene loads by restarting the assigned clip whenever the audio source
 * stops playing.
 */
using UnityEngine;

public class RepeatMusic : MonoBehaviour
{

    public AudioSource _AudioSource;
    public AudioClip clip;

    void Start()
    {
        // Keeps this object alive through scene changes, such as the logo's LoadScene call.
        DontDestroyOnLoad(gameObject);
    }

    void LateUpdate()
    {
        // This is also true while the source is paused, so a pause is undone on the next frame.
        if (_AudioSource.isPlaying == false)
        {
            _AudioSource.clip = clip;
            _AudioSource.Play();
        }
    }
}

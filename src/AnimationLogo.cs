/*
 * Waits for the assigned Animation to finish, then loads the MenuMoo scene, checking once per
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimationLogo : MonoBehaviour {

    public Animation _Animation;

    void Start () {

    }

    void Update () {
        if (!_Animation.isPlaying) {
            SceneManager.LoadScene("MenuMoo");
        }
    }
}

/*
 * Loads the scene named by scene when vid reaches its end, through the loopPointReached event
 * subscribed in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class SceneManagerScript : MonoBehaviour {
    public VideoPlayer vid;
    public string scene;

    void Start () {
        vid.loopPointReached += CheckOver;
    }

    void CheckOver (VideoPlayer vp) {
        SceneManager.LoadScene(scene);
    }

}

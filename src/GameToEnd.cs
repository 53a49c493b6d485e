/*
 * Loads the End scene as soon as a collider tagged Player enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameToEnd : MonoBehaviour {
    void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player") {
            SceneManager.LoadScene("End");
        }
    }
}

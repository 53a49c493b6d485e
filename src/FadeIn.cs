/*
 * Fades Img's sprite in from transparent white, adding 0.02 alpha every 0.045 seconds; after about
 * 50 ticks (roughly 2.3 s) alpha reaches 1 and the repeat cancels itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeIn : MonoBehaviour {
    public GameObject Img;
    private SpriteRenderer srImg;

    void Start () {
        srImg = Img.GetComponent<SpriteRenderer>();
        srImg.color = new Color(1, 1, 1, 0.0f);
        InvokeRepeating("Fade", 0.0f, 0.045f);
    }

    void Fade () {
        if (srImg.color.a >= 1){
            CancelInvoke();
        }
        else{
            srImg.color = new Color(1, 1, 1, srImg.color.a + 0.02f);
        }
    }
}

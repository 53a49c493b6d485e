/*
 * Fades Img's sprite in from transparent white at 0.075 alpha per 0.045-second tick: 14 ticks take
 * alpha to 1.05, about 0.6 s, and then the repeat stops.
 */
using UnityEngine;

public class FadeIn2 : MonoBehaviour {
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
            srImg.color = new Color(1, 1, 1, srImg.color.a + 0.075f);
        }
    }
}

using UnityEngine;

/// <summary>
/// Hover handler for one menu button. With tagmouse "Button" it drives the shared "Mouse Hover"
/// animator and a sound; with any other tag it zooms button_hover in ten steps and raises the
/// PlayerPrefs flag that MsgBox polls.
/// </summary>
public class Button : MonoBehaviour {
    public GameObject button_hover;
    public GameObject black;
    public string tagmouse;
    private int i = 1;
    private AudioSource ad;
    private GameObject go;
    private Animator an;
    private float x1, x2, x3, x4, x5, x6, x7, x8, x9, x10, y1, y2, y3, y4, y5, y6, y7, y8, y9, y10, z1, z2, z3, z4, z5, z6, z7, z8, z9, z10;
    private bool zoomIn, zoomOut;

    void Start () {
        ad = GetComponent<AudioSource> ();
		if(tagmouse=="Button"){
			go = GameObject.Find("Mouse Hover");
			an = go.GetComponent<Animator>();
		}
    }

    void Update () {
		// ButtonClick is a one-shot signal from MsgBox; it is cleared before acting so each
		// request plays the leave animation once.
		if(tagmouse=="Button" && PlayerPrefs.GetInt("ButtonClick")==1){
            PlayerPrefs.SetInt("ButtonClick", 0);
			an.SetBool("MouseHover", false);
			an.SetBool("MouseLeave", true);
		}
    }

    void OnTriggerEnter (Collider other) {
        // While the black overlay is active, hovers on the menu behind an open panel are ignored.
        if (other.gameObject.tag == tagmouse && !black.active) {
            button_hover.SetActive(true);
            if(tagmouse=="Button"){
                ad.Play();
				an.SetBool("MouseLeave", false);
				an.SetBool("MouseHover", true);
            }
            else{
                // The count restarts at 0; On runs at once and only moves i to step 1 before any
                // scale is set.
                i = 0;
                zoomOut = false;
                zoomIn = true;
                InvokeRepeating("On", 0.0f, 0.02f);
                // These name checks are not exclusive: a name containing CloseCredit also contains
                // Credit, so both flags are set.
                if(button_hover.name.Contains("Play")){PlayerPrefs.SetInt("MsgPlay", 1);}
                if(button_hover.name.Contains("Credit")){PlayerPrefs.SetInt("MsgCredit", 1);}
                if(button_hover.name.Contains("About")){PlayerPrefs.SetInt("MsgAbout", 1);}
                if(button_hover.name.Contains("Exit")){PlayerPrefs.SetInt("MsgExit", 1);}
                if(button_hover.name.Contains("No")){PlayerPrefs.SetInt("MsgExitNo", 1);}
                if(button_hover.name.Contains("Yes")){PlayerPrefs.SetInt("MsgExitYes", 1);}
                if(button_hover.name.Contains("CloseCredit")){PlayerPrefs.SetInt("MsgCreditClose", 1);}
                if(button_hover.name.Contains("CloseAbout")){PlayerPrefs.SetInt("MsgAboutClose", 1);}
            }
        }
    }

    void OnTriggerExit (Collider other) {
        if(!black.active){
            if(tagmouse=="Mouse"){
                zoomIn = false;
                zoomOut = true;
                // Zoom out ticks slightly faster (0.017 s) and counts i back down from wherever
                // zoom in stopped.
                InvokeRepeating("On", 0.0f, 0.017f);
                // Clearing the flag before the two-second dwell ends makes MsgBox cancel the
                // pending selection.
                if(button_hover.name.Contains("Play")){PlayerPrefs.SetInt("MsgPlay", 0);}
                if(button_hover.name.Contains("Credit")){PlayerPrefs.SetInt("MsgCredit", 0);}
                if(button_hover.name.Contains("About")){PlayerPrefs.SetInt("MsgAbout", 0);}
                if(button_hover.name.Contains("Exit")){PlayerPrefs.SetInt("MsgExit", 0);}
                if(button_hover.name.Contains("No")){PlayerPrefs.SetInt("MsgExitNo", 0);}
                if(button_hover.name.Contains("Yes")){PlayerPrefs.SetInt("MsgExitYes", 0);}
                if(button_hover.name.Contains("CloseCredit")){PlayerPrefs.SetInt("MsgCreditClose", 0);}
                if(button_hover.name.Contains("CloseAbout")){PlayerPrefs.SetInt("MsgAboutClose", 0);}
            }
            else if(tagmouse=="Button"){
                ad.Stop();
				an.SetBool("MouseHover", false);
				an.SetBool("MouseLeave", true);
            }
        }
    }

    /// <summary>
    /// One animation tick. Steps 1 to 10 set a uniform scale growing by 0.0026377 per step, from
    /// 0.1710697 to 0.1948090, about 0.2 s at 0.02 s per tick.
    /// </summary>
    void On () {
        // Zoom out ends only after step 1 has been shown and i has dropped to 0; the hover object
        // is then hidden.
        if(i==0 && zoomOut){
            zoomOut = false;
            button_hover.SetActive(false);
            CancelInvoke();
        }
        if (i == 1){
            x1 = 0.1710697F;
            y1 = 0.1710697F;
            z1 = 0.1710697F;
            button_hover.transform.localScale = new Vector3 (x1, y1, z1);
        }
        else if (i == 2){
            x2 = 0.1737074F;
            y2 = 0.1737074F;
            z2 = 0.1737074F;
            button_hover.transform.localScale = new Vector3 (x2, y2, z2);
        }
        else if (i == 3){
            x3 = 0.1763451F;
            y3 = 0.1763451F;
            z3 = 0.1763451F;
            button_hover.transform.localScale = new Vector3 (x3, y3, z3);
        }
        else if (i == 4){
            x4 = 0.1789828F;
            y4 = 0.1789828F;
            z4 = 0.1789828F;
            button_hover.transform.localScale = new Vector3 (x4, y4, z4);
        }
        else if (i == 5){
            x5 = 0.1816205F;
            y5 = 0.1816205F;
            z5 = 0.1816205F;
            button_hover.transform.localScale = new Vector3 (x5, y5, z5);
        }
        else if (i == 6){
            x6 = 0.1842582F;
            y6 = 0.1842582F;
            z6 = 0.1842582F;;
            button_hover.transform.localScale = new Vector3 (x6, y6, z6);
        }
        else if (i == 7){
            x7 = 0.1868959F;
            y7 = 0.1868959F;
            z7 = 0.1868959F;
            button_hover.transform.localScale = new Vector3 (x7, y7, z7);
        }
        else if (i == 8){
            x8 = 0.1895336F;
            y8 = 0.1895336F;
            z8 = 0.1895336F;
            button_hover.transform.localScale = new Vector3 (x8, y8, z8);
        }
        else if (i == 9){
            x9 = 0.1921713F;
            y9 = 0.1921713F;
            z9 = 0.1921713F;
            button_hover.transform.localScale = new Vector3 (x9, y9, z9);
        }
        else if (i == 10){
            x10 = 0.1948090F;
            y10 = 0.1948090F;
            z10 = 0.1948090F;
            button_hover.transform.localScale = new Vector3 (x10, y10, z10);
        }
        else if (i == 11 && zoomIn){
            zoomIn = false;
            CancelInvoke();
        }
        // i moves after the scale is applied, so each tick shows the current step and prepares the
        // next.
        if(zoomIn){i++;}
        if(zoomOut){i--;}
    }
}

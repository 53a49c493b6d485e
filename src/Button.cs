/*
 * Gives hover feedback to a menu element in one of two modes picked by tagmouse. In "Button" mode
 * a matching collider plays a sound and toggles the hover bools on the animator of the object
 * named "Mouse Hover". In any other mode, entry shows button_hover and zooms it up through
 * repeated calls to On, and exit (only for "Mouse") zooms it back down and hides it. Entry and
 * exit in that mode also write the Msg* flags that MsgBox polls. Trigger events are ignored while
 * black is active.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public GameObject button_hover;
    public GameObject black;
    public string tagmouse;
    /// <summary>
    /// Zoom step for On: 0 means hidden, 1 to 10 select a scale, and 11 marks a finished zoom-in.
    /// </summary>
    private int i = 1;
    private AudioSource ad;
    private GameObject go;
    private Animator an;
    private bool zoomIn, zoomOut;

    void Start () {
        ad = GetComponent<AudioSource> ();
		// Only Button mode fetches the animator, so an stays null otherwise, and every use of it
		// sits behind the same tag check.
		if(tagmouse=="Button"){
			go = GameObject.Find("Mouse Hover");
			an = go.GetComponent<Animator>();
		}
    }

    void Update () {
		if(tagmouse=="Button" && PlayerPrefs.GetInt("ButtonClick")==1){
            // Clearing the flag first lets the first Button-mode instance that sees it consume it,
            // so the animator reset runs once per raise.
            PlayerPrefs.SetInt("ButtonClick", 0);
			an.SetBool("MouseHover", false);
			an.SetBool("MouseLeave", true);
		}
    }

    void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == tagmouse && !black.active) {
            button_hover.SetActive(true);
            if(tagmouse=="Button"){
                ad.Play();
				an.SetBool("MouseLeave", false);
				an.SetBool("MouseHover", true);
            }
            else{
                i = 0;
                zoomOut = false;
                zoomIn = true;
                InvokeRepeating("On", 0.0f, 0.02f);
                // These are substring tests, so one name can match several of them; a name
                // containing CloseCredit also contains Credit and sets both flags.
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
                InvokeRepeating("On", 0.0f, 0.017f);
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
    /// Runs one zoom tick. On zoom-in, i goes from 0 to 1 with no visible change. Calls with i = 1
    /// to 10 then set scales from 0.1710697, rising by 0.0026377 each time, to 0.1948090. At 11 the
    /// series stops and i stays at 11. Zoom-out walks i from 11 back to 0, and the next call hides
    /// button_hover.
    /// </summary>
    void On () {
        // Checked before the scale chain so that reaching 0 on the way out hides the object and
        // skips the decrement below, leaving i at 0.
        if(i==0 && zoomOut){
            zoomOut = false;
            button_hover.SetActive(false);
            // With no name given, CancelInvoke stops every pending call on this component,
            // including an overlapping zoom series.
            CancelInvoke();
        }
        if (i == 1){
            button_hover.transform.localScale = new Vector3 (0.1710697F, 0.1710697F, 0.1710697F);
        }
        else if (i == 2){
            button_hover.transform.localScale = new Vector3 (0.1737074F, 0.1737074F, 0.1737074F);
        }
        else if (i == 3){
            button_hover.transform.localScale = new Vector3 (0.1763451F, 0.1763451F, 0.1763451F);
        }
        else if (i == 4){
            button_hover.transform.localScale = new Vector3 (0.1789828F, 0.1789828F, 0.1789828F);
        }
        else if (i == 5){
            button_hover.transform.localScale = new Vector3 (0.1816205F, 0.1816205F, 0.1816205F);
        }
        else if (i == 6){
            button_hover.transform.localScale = new Vector3 (0.1842582F, 0.1842582F, 0.1842582F);
        }
        else if (i == 7){
            button_hover.transform.localScale = new Vector3 (0.1868959F, 0.1868959F, 0.1868959F);
        }
        else if (i == 8){
            button_hover.transform.localScale = new Vector3 (0.1895336F, 0.1895336F, 0.1895336F);
        }
        else if (i == 9){
            button_hover.transform.localScale = new Vector3 (0.1921713F, 0.1921713F, 0.1921713F);
        }
        else if (i == 10){
            button_hover.transform.localScale = new Vector3 (0.1948090F, 0.1948090F, 0.1948090F);
        }
        else if (i == 11 && zoomIn){
            zoomIn = false;
            CancelInvoke();
        }
        if(zoomIn){i++;}
        if(zoomOut){i--;}
    }
}

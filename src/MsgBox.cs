/*
 * Turns sustained hovers, reported through the Msg* PlayerPrefs flags that Button writes, into
 * menu actions. Update watches for rising edges. When a main button's flag stays at 1 for 2
 * seconds, On either fades the menu out while stretching layoutMsg open to show the Credit, About
 * or Exit panel, or starts Play's fade-to-scene sequence. While a panel is up, the same 2-second
 * hold on a close or confirm button calls its handler, which runs FadeOff and LayoutOff to reverse
 * the opening, or quits. The logo's alpha selects which buttons Update watches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MsgBox : MonoBehaviour {
    public GameObject black, buttonClick, layoutMsg, msgCredit, msgAbout, msgExit, black2, backsoundMenu;
    public GameObject logo, btnPlay, btnPlay2, btnCredit, btnCredit2, btnAbout, btnAbout2, btnExit, btnExit2, btnNo, btnNo2, btnYes, btnYes2, btnCloseC, btnCloseC2, btnCloseA, btnCloseA2;
    private SpriteRenderer srLogo, srPlay, srPlay2, srCredit, srCredit2, srAbout, srAbout2, srExit, srExit2, srNo, srNo2, srYes, srYes2, srCloseC, srCloseC2, srCloseA, srCloseA2;
    public GameObject txtPlay, txtPlay2, txtCredit, txtCredit2, txtAbout, txtAbout2, txtExit, txtExit2, txtNo, txtNo2, txtYes, txtYes2, txtCloseC, txtCloseC2, txtCloseA, txtCloseA2;
    private SpriteRenderer srtxtPlay, srtxtPlay2, srtxtCredit, srtxtCredit2, srtxtAbout, srtxtAbout2, srtxtExit, srtxtExit2, srtxtNo, srtxtNo2, srtxtCloseC, srtxtCloseC2, srtxtCloseA, srtxtCloseA2;
    private AudioSource ad, bgmn;
    /// <summary>
    /// One latch per flag: each is set when its flag first reads 1, so only one delayed call is
    /// scheduled per hover, and cleared when the flag drops back to 0.
    /// </summary>
    private bool play, credit, about, exit, exitNo, exitYes, creditClose, aboutClose;
    /// <summary>
    /// i counts the 0.01921721 steps currently added to layoutMsg's y-scale (0 to 20) and is shared
    /// by Layout and LayoutOff; s counts Play ticks from 0.
    /// </summary>
    private int i, s;

    void Start () {
        // Clearing every flag at load keeps values left in PlayerPrefs from an earlier run from
        // triggering actions.
        PlayerPrefs.SetInt("MsgPlay", 0);
        PlayerPrefs.SetInt("MsgCredit", 0);
        PlayerPrefs.SetInt("MsgAbout", 0);
        PlayerPrefs.SetInt("MsgExit", 0);
        PlayerPrefs.SetInt("MsgExitNo", 0);
        PlayerPrefs.SetInt("MsgExitYes", 0);
        PlayerPrefs.SetInt("MsgCreditClose", 0);
        PlayerPrefs.SetInt("MsgAboutClose", 0);
        ad = buttonClick.GetComponent<AudioSource>();
        bgmn = backsoundMenu.GetComponent<AudioSource>();
        srLogo = logo.GetComponent<SpriteRenderer>();
        srPlay = btnPlay.GetComponent<SpriteRenderer>();
        srCredit = btnCredit.GetComponent<SpriteRenderer>();
        srAbout = btnAbout.GetComponent<SpriteRenderer>();
        srExit = btnExit.GetComponent<SpriteRenderer>();
        srPlay2 = btnPlay2.GetComponent<SpriteRenderer>();
        srCredit2 = btnCredit2.GetComponent<SpriteRenderer>();
        srAbout2 = btnAbout2.GetComponent<SpriteRenderer>();
        srExit2 = btnExit2.GetComponent<SpriteRenderer>();
        srtxtPlay = txtPlay.GetComponent<SpriteRenderer>();
        srtxtCredit = txtCredit.GetComponent<SpriteRenderer>();
        srtxtAbout = txtAbout.GetComponent<SpriteRenderer>();
        srtxtExit = txtExit.GetComponent<SpriteRenderer>();
        srtxtPlay2 = txtPlay2.GetComponent<SpriteRenderer>();
        srtxtCredit2 = txtCredit2.GetComponent<SpriteRenderer>();
        srtxtAbout2 = txtAbout2.GetComponent<SpriteRenderer>();
        srtxtExit2 = txtExit2.GetComponent<SpriteRenderer>();
    }

    void Update () {
        // Logo alpha doubles as the menu state. At full alpha the main buttons are watched; below
        // it a panel is opening, open or closing, and only the close and confirm flags are
        // watched.
        if(srLogo.color.a >= 1){
            // Play's first tick switches black2 on, so once the game start has begun no further
            // main-button hover is acted on.
            if(!black2.active){
                if(PlayerPrefs.GetInt("MsgPlay")==1 && !play){
                    play = true;
                    credit = false;
                    about = false;
                    exit = false;
                    // On runs after 2 seconds unless the branch below sees the flag drop first and
                    // cancels it; clearing the other latches lets a later hover on those buttons
                    // trigger again.
                    Invoke("On", 2.0f);
                }
                else if(PlayerPrefs.GetInt("MsgPlay")==0 && play){
                    // A nameless CancelInvoke drops every pending or repeating call on this
                    // component, not only On.
                    CancelInvoke();
                    play = false;
                }
                if(PlayerPrefs.GetInt("MsgCredit")==1 && !credit){
                    credit = true;
                    play = false;
                    about = false;
                    exit = false;
                    Invoke("On", 2.0f);
                }
                else if(PlayerPrefs.GetInt("MsgCredit")==0 && credit){
                    CancelInvoke();
                    credit = false;
                }
                if(PlayerPrefs.GetInt("MsgAbout")==1 && !about){
                    about = true;
                    play = false;
                    credit = false;
                    exit = false;
                    Invoke("On", 2.0f);
                }
                else if(PlayerPrefs.GetInt("MsgAbout")==0 && about){
                    CancelInvoke();
                    about = false;
                }
                if(PlayerPrefs.GetInt("MsgExit")==1 && !exit){
                    exit = true;
                    play = false;
                    credit = false;
                    about = false;
                    Invoke("On", 2.0f);
                }
                else if(PlayerPrefs.GetInt("MsgExit")==0 && exit){
                    CancelInvoke();
                    exit = false;
                }
            }
        }
        else{
            if(PlayerPrefs.GetInt("MsgExitNo")==1 && !exitNo){
                exitNo = true;
                // Each close edge clears its panel's opening flag. LayoutOff clears the panel's
                // latch, so if MsgExit, MsgCredit or MsgAbout still read 1 when the logo is back
                // at full alpha, the branch above would schedule the panel again.
                PlayerPrefs.SetInt("MsgExit", 0);
                Invoke("ExitNo", 2.0f);
            }
            else if(PlayerPrefs.GetInt("MsgExitNo")==0 && exitNo){
                CancelInvoke();
                exitNo = false;
            }
            if(PlayerPrefs.GetInt("MsgExitYes")==1 && !exitYes){
                exitYes = true;
                PlayerPrefs.SetInt("MsgExit", 0);
                Invoke("ExitYes", 2.0f);
            }
            else if(PlayerPrefs.GetInt("MsgExitYes")==0 && exitYes){
                CancelInvoke();
                exitYes = false;
            }
            if(PlayerPrefs.GetInt("MsgCreditClose")==1 && !creditClose){
                creditClose = true;
                PlayerPrefs.SetInt("MsgCredit", 0);
                Invoke("CreditClose", 2.0f);
            }
            else if(PlayerPrefs.GetInt("MsgCreditClose")==0 && creditClose){
                CancelInvoke();
                creditClose = false;
            }
            if(PlayerPrefs.GetInt("MsgAboutClose")==1 && !aboutClose){
                aboutClose = true;
                PlayerPrefs.SetInt("MsgAbout", 0);
                Invoke("AboutClose", 2.0f);
            }
            else if(PlayerPrefs.GetInt("MsgAboutClose")==0 && aboutClose){
                CancelInvoke();
                aboutClose = false;
            }
        }
    }

    /// <summary>
    /// Fades the logo and the main buttons with their text out by 0.2 alpha per 0.045 s tick, about
    /// five ticks; once the logo is at or below 0 it hides the buttons and stops.
    /// </summary>
    void Fade () {
        if (srLogo.color.a <= 0){
            // Named, so the Layout series started alongside keeps running.
            CancelInvoke("Fade");
            btnPlay.SetActive(false);
            btnCredit.SetActive(false);
            btnAbout.SetActive(false);
            btnExit.SetActive(false);
            btnPlay2.SetActive(false);
            btnCredit2.SetActive(false);
            btnAbout2.SetActive(false);
            btnExit2.SetActive(false);
            // Raising ButtonClick makes a Button-mode component return the hover animator to its
            // leave state.
            PlayerPrefs.SetInt("ButtonClick", 1);
            // The hover copies go back to 0.1710697, the scale of Button's first zoom step.
            btnPlay2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
            btnCredit2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
            btnAbout2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
            btnExit2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
        }
        else{
            srLogo.color = new Color(1, 1, 1, srLogo.color.a-0.2f);
            srPlay.color = new Color(1, 1, 1, srPlay.color.a-0.2f);
            srCredit.color = new Color(1, 1, 1, srCredit.color.a-0.2f);
            srAbout.color = new Color(1, 1, 1, srAbout.color.a-0.2f);
            srExit.color = new Color(1, 1, 1, srExit.color.a-0.2f);
            srPlay2.color = new Color(1, 1, 1, srPlay2.color.a-0.2f);
            srCredit2.color = new Color(1, 1, 1, srCredit2.color.a-0.2f);
            srAbout2.color = new Color(1, 1, 1, srAbout2.color.a-0.2f);
            srExit2.color = new Color(1, 1, 1, srExit2.color.a-0.2f);
            srtxtPlay.color = new Color(1, 1, 1, srtxtPlay.color.a-0.2f);
            srtxtCredit.color = new Color(1, 1, 1, srtxtCredit.color.a-0.2f);
            srtxtAbout.color = new Color(1, 1, 1, srtxtAbout.color.a-0.2f);
            srtxtExit.color = new Color(1, 1, 1, srtxtExit.color.a-0.2f);
            srtxtPlay2.color = new Color(1, 1, 1, srtxtPlay2.color.a-0.2f);
            srtxtCredit2.color = new Color(1, 1, 1, srtxtCredit2.color.a-0.2f);
            srtxtAbout2.color = new Color(1, 1, 1, srtxtAbout2.color.a-0.2f);
            srtxtExit2.color = new Color(1, 1, 1, srtxtExit2.color.a-0.2f);
        }
    }

    /// <summary>
    /// Reverses Fade at 0.02 alpha per 0.01 s tick, roughly 50 ticks or half a second, and
    /// re-enables the main buttons on its first tick.
    /// </summary>
    void FadeOff () {
        if (srLogo.color.a >= 1){
            // This nameless cancel also ends LayoutOff, which never stops itself; at the nominal
            // rates LayoutOff needs 20 ticks at 0.015 s (0.3 s), so it has normally finished by
            // now.
            CancelInvoke();
            btnNo2.SetActive(false);
            btnNo2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
            btnCloseC2.SetActive(false);
            btnCloseC2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
            btnCloseA2.SetActive(false);
            btnCloseA2.transform.localScale = new Vector3(0.1710697f, 0.1710697f, 0.1710697f);
            // Clearing the flags and latches together means the next close hover is seen as a
            // fresh rising edge.
            PlayerPrefs.SetInt("MsgExitNo", 0);
            PlayerPrefs.SetInt("MsgCreditClose", 0);
            PlayerPrefs.SetInt("MsgAboutClose", 0);
            exitNo = false;
            creditClose = false;
            aboutClose = false;
        }
        else{
            if(!btnPlay.active){
                btnPlay.SetActive(true);
                btnCredit.SetActive(true);
                btnAbout.SetActive(true);
                btnExit.SetActive(true);
            }
            srLogo.color = new Color(1, 1, 1, srLogo.color.a+0.02f);
            srPlay.color = new Color(1, 1, 1, srPlay.color.a+0.02f);
            srCredit.color = new Color(1, 1, 1, srCredit.color.a+0.02f);
            srAbout.color = new Color(1, 1, 1, srAbout.color.a+0.02f);
            srExit.color = new Color(1, 1, 1, srExit.color.a+0.02f);
            srPlay2.color = new Color(1, 1, 1, srPlay2.color.a+0.02f);
            srCredit2.color = new Color(1, 1, 1, srCredit2.color.a+0.02f);
            srAbout2.color = new Color(1, 1, 1, srAbout2.color.a+0.02f);
            srExit2.color = new Color(1, 1, 1, srExit2.color.a+0.02f);
            srtxtPlay.color = new Color(1, 1, 1, srtxtPlay.color.a+0.02f);
            srtxtCredit.color = new Color(1, 1, 1, srtxtCredit.color.a+0.02f);
            srtxtAbout.color = new Color(1, 1, 1, srtxtAbout.color.a+0.02f);
            srtxtExit.color = new Color(1, 1, 1, srtxtExit.color.a+0.02f);
            srtxtPlay2.color = new Color(1, 1, 1, srtxtPlay2.color.a+0.02f);
            srtxtCredit2.color = new Color(1, 1, 1, srtxtCredit2.color.a+0.02f);
            srtxtAbout2.color = new Color(1, 1, 1, srtxtAbout2.color.a+0.02f);
            srtxtExit2.color = new Color(1, 1, 1, srtxtExit2.color.a+0.02f);
        }
    }

    /// <summary>
    /// Stretches layoutMsg vertically by 0.01921721 per 0.015 s tick for 20 ticks (0.3843442 in
    /// total, about 0.3 s), then cancels only itself.
    /// </summary>
    void Layout () {
        if(i<20){
            layoutMsg.transform.localScale = new Vector3(layoutMsg.transform.localScale.x, layoutMsg.transform.localScale.y+0.01921721f, layoutMsg.transform.localScale.z);
            i++;
        }
        else{
            CancelInvoke("Layout");
        }
        // The panel appears at step 17 of 20, near full height; credit is checked first, though
        // Update's latches normally leave only one set.
        if(i==17){
            if(credit){msgCredit.SetActive(true);}
            else if(about){msgAbout.SetActive(true);}
            else if(exit){msgExit.SetActive(true);}
        }
    }

    /// <summary>
    /// Undoes Layout one step per tick. Each check follows the decrement, so the panel hides as i
    /// drops to 17 and ButtonClick is raised at 10, each once per close.
    /// </summary>
    void LayoutOff () {
        if(i>0){
            layoutMsg.transform.localScale = new Vector3(layoutMsg.transform.localScale.x, layoutMsg.transform.localScale.y-0.01921721f, layoutMsg.transform.localScale.z);
            i--;
        }
        if(i==17){
            if(credit){
                credit = false;
                msgCredit.SetActive(false);
            }
            else if(about){
                about = false;
                msgAbout.SetActive(false);
            }
            else if(exit){
                exit = false;
                msgExit.SetActive(false);
            }
        }
        if(i==10){
            PlayerPrefs.SetInt("ButtonClick", 1);
        }
    }

    /// <summary>
    /// Called 2 s after a main-button hover began; the panel action or the Play action is chosen by
    /// which flags still read 1.
    /// </summary>
    void On () {
        if(PlayerPrefs.GetInt("MsgCredit")==1 || PlayerPrefs.GetInt("MsgAbout")==1 || PlayerPrefs.GetInt("MsgExit")==1){
            InvokeRepeating("Fade", 0.0f, 0.045f);
            InvokeRepeating("Layout", 0.0f, 0.015f);
            black.SetActive(true);
            ad.Play();
        }
        if(PlayerPrefs.GetInt("MsgPlay")==1){
            InvokeRepeating("Play", 0.0f, 0.2f);
        }
    }

    /// <summary>
    /// Steps every 0.2 s. Tick 0 switches black2 on, and ticks 1 to 7 lower the menu music from 0.6
    /// to 0 in steps of 0.1, so it is silent at 1.4 s. Ticks 8 to 14 only wait, and tick 15 (3 s)
    /// loads History.
    /// </summary>
    void Play () {
        if(s==0){black2.SetActive(true);}
        else if(s==1){bgmn.volume = 0.6f;}
        else if(s==2){bgmn.volume = 0.5f;}
        else if(s==3){bgmn.volume = 0.4f;}
        else if(s==4){bgmn.volume = 0.3f;}
        else if(s==5){bgmn.volume = 0.2f;}
        else if(s==6){bgmn.volume = 0.1f;}
        else if(s==7){bgmn.volume = 0f;}
        else if(s==15){
            CancelInvoke();
            SceneManager.LoadScene("History");
        }
        s++;
    }

    /// <summary>
    /// Runs 2 s after the No hover began and acts only if that flag is still at 1; it starts
    /// FadeOff and LayoutOff together to reverse the opening, and turns black off.
    /// </summary>
    void ExitNo () {
        if(PlayerPrefs.GetInt("MsgExitNo")==1){
            InvokeRepeating("FadeOff", 0.0f, 0.01f);
            InvokeRepeating("LayoutOff", 0.0f, 0.015f);
            black.SetActive(false);
            ad.Play();
        }
    }

    void ExitYes () {
        if(PlayerPrefs.GetInt("MsgExitYes")==1){
            // Application.Quit ends a player build; in the Unity editor it has no effect.
            Application.Quit();
        }
    }

    /// <summary>
    /// Same reversal as ExitNo, for the credit panel's close button.
    /// </summary>
    void CreditClose () {
        if(PlayerPrefs.GetInt("MsgCreditClose")==1){
            InvokeRepeating("FadeOff", 0.0f, 0.01f);
            InvokeRepeating("LayoutOff", 0.0f, 0.015f);
            black.SetActive(false);
            ad.Play();
        }
    }

    /// <summary>
    /// Same reversal as ExitNo, for the about panel's close button.
    /// </summary>
    void AboutClose () {
        if(PlayerPrefs.GetInt("MsgAboutClose")==1){
            InvokeRepeating("FadeOff", 0.0f, 0.01f);
            InvokeRepeating("LayoutOff", 0.0f, 0.015f);
            black.SetActive(false);
            ad.Play();
        }
    }
}

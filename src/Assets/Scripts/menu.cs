/*
 * Drives the main menu: on start it may divert to the first-run scene, unlocks level buttons from
 * saved scores and dresses the character from saved choices. Each frame it spins the decoration,
 * raycasts from a touch or held mouse button to find a named button, and records which one was
 * pressed. When the finger or button is released, the recorded flag loads that button's scene. All
 * state crosses scenes through PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class menu : MonoBehaviour
{
    public GameObject loadingScreen;
    /// <summary>
    /// Holds the head-mesh and colour tables that Start indexes with the saved PlayerPrefs choices.
    /// </summary>
    public holdColoursAndHehPeices hchp;

    public Camera cam;

    #region all my scores and other texts in them
    public Text text;
    public Text text2;
    public Text text3;
    #endregion

    #region make the spheres spin
    public Transform FourColours;
    public Transform Brain;
    #endregion

    public Text SaySomethingText;

    public GameObject theeHeadPeice;

    #region code to change the colours
    /// <summary>
    /// Start writes indices 0 through 5, so the array needs at least six entries.
    /// </summary>
    public Material[] characterMat;
    public GameObject[] allSticks;
    private GameObject moveThis;
    #endregion

    #region all to do with moving the spheres up and down and making the character jump
    public Animator anime;
    public Transform goHere;
    public Vector3 newPos;
    public int incre;
    public Transform character;
    public Transform jumpheight;
    public float maxPerspective;
    public float minPerspective;
    #endregion

    public GameObject TheeHeadPeice;

    #region all the button play checks
    private bool play;
    private bool custom;
    private bool play1;
    private bool play3;
    private bool howToPlay;

    public Image level2Button;
    public Image level3Button;

    private bool canPlayLevel2;
    private bool canPlayLevel3;
    #endregion

    private Ray ray;

    /// <summary>
    /// Both unlock thresholds are compared with &gt;=, so a saved top score of exactly 30 is
    /// enough.
    /// </summary>
    private int scoreToPlay2 = 30;
    private int scoreToPlay3 = 30;

    /// <summary>
    /// The PlayerPrefs key whose default of 0 marks a first run.
    /// </summary>
    private string tutorialOnce = "tutorialonce";

    #region for the tutorial the first time you play
    private void Start()
    {
        // The flag is set before loading, so scene 6 is forced only once. The rest of Start still
        // runs, because LoadScene takes effect on the next frame.
        if (PlayerPrefs.GetInt(tutorialOnce, 0) == 0)
        {
            PlayerPrefs.SetInt(tutorialOnce, 1);
            UnityEngine.SceneManagement.SceneManager.LoadScene(6);
        }
        #endregion

        SaySomethingText.text = string.Empty;

        //--> we are just greying out the buttons if you cant play them

        #region colour the button
        if (PlayerPrefs.GetInt("score") >= scoreToPlay2)
        {
            // With a saved score of 29 this branch is skipped, the button is greyed and tapping it
            // shows the unlock message.
            canPlayLevel2 = true;
            text2.text = "TS: " + PlayerPrefs.GetInt("score2").ToString();
        }
        else
        {
            level2Button.color = new Color(0.2f, 0.2f, 0.2f);
        }

        if(PlayerPrefs.GetInt("score2")>=scoreToPlay3)
        {
            canPlayLevel3 = true;
            text3.text = "TS: " + PlayerPrefs.GetInt("score3").ToString();
        }
        else
        {
            level3Button.color = new Color(0.2f, 0.2f, 0.2f);
        }


        Screen.orientation = ScreenOrientation.Portrait;
        Advertisement.Initialize("YOUR_GAME_ID");

        // Update overwrites this text from its first frame with the "TS: " form.
        text.text = "Best Score: " + PlayerPrefs.GetInt("score");
        #endregion

        #region change colours etc
        moveThis = new GameObject();
        // Only slot 1 is checked; the other five slots are used without a check.
        if (characterMat[1] != null)
        {
            // Each saved index falls back to the default given here when its key was never stored,
            // and must lie within the hchp arrays.
            theeHeadPeice.GetComponent<MeshFilter>().mesh = hchp.allHeadPeices[PlayerPrefs.GetInt("headP sellect",8)];

            characterMat[1].color = hchp.allColours[PlayerPrefs.GetInt("face", 3)]; ;
            characterMat[2].color = hchp.allColours[PlayerPrefs.GetInt("arms", 3)]; ;
            characterMat[3].color = hchp.allColours[PlayerPrefs.GetInt("pants", 5)]; ;
            characterMat[4].color = hchp.allColours[PlayerPrefs.GetInt("eyes", 0)]; ;
            characterMat[5].color = hchp.allColours[PlayerPrefs.GetInt("head peice", 11)]; ;
            characterMat[0].color = hchp.allColours[PlayerPrefs.GetInt("shirt", 6)]; ;
        }
        #endregion
    }

    /// <summary>
    /// Press and release are split across frames: a hit only sets a flag and enlarges the button,
    /// and the scene loads on a later frame once input is let go.
    /// </summary>
    void Update()
    {
        //rotate the spheres for the pretty colours
        FourColours.Rotate(0, 0, -500 * Time.deltaTime);

        //update the score.
        text.text = "TS: " + PlayerPrefs.GetInt("score");

    // Cleared every frame, so a lock message stays visible only while a locked button is held.
    SaySomethingText.text = string.Empty;

        // && binds tighter than ||, so this means any touch, or a mouse that is present with its
        // left button held.
        if (Input.touchCount > 0 || Input.mousePresent && Input.GetMouseButton(0))//---> for finger clicks and the mouse
        {
            #region the is to set up the raycasting so if you touch the object it can send to do somthing
            if (Input.mousePresent)
            {
                // The ray starts at the pointer's pixel position and points along world +Z, up to
                // 300 units.
                ray = new Ray(Input.mousePosition, Vector3.forward);
            }
            else
            {
                Touch touch = Input.GetTouch(0);
                ray = new Ray(touch.position, Vector3.forward);
            }
            #endregion

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 300))
            {
                //all the different button histories for the touch input. and a little biger button to indicate it has been pressed and it is currently about to go to the next scene
                #region all the buttons if statments
                if (hit.collider.name == "play")
                {
                    play = true;
                    // The 1.3 scale marks the button as pressed; nothing resets it, since the flag
                    // leads to a scene change.
                    hit.collider.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                }

                if (hit.collider.name == "custom")
                {
                    custom = true;
                    hit.collider.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                }

                if (hit.collider.name == "how")
                {
                    howToPlay = true;
                    hit.collider.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                }

                // A locked level button sets no flag and only writes the unlock message with its
                // threshold.
                if (hit.collider.name == "play3" && canPlayLevel3)
                {
                    play1 = true;
                    hit.collider.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                }
                else if (hit.collider.name == "play3")
                {
                    SaySomethingText.text = "Reach A Top Score Of Atleast (" + scoreToPlay3 + ") In The Previous Level To Unlock";
                }

                if (hit.collider.name == "play2" && canPlayLevel2)
                {
                    play3 = true;
                    hit.collider.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                }
                else if (hit.collider.name == "play2")
                {
                    SaySomethingText.text = "Reach A Top Score Of Atleast (" + scoreToPlay2 + ") In The Previous Level To Unlock" ;
                }
                #endregion
            }
        }

        //go to your respectable scenes for the various buttons
        if ((play && Input.touchCount == 0 && !Input.mousePresent) || (play && !Input.GetMouseButton(0)))
        {
            // Each load needs its flag plus either no touch and no mouse, or a left mouse button
            // that is not held. The loading screen is shown first so it is visible while the new
            // scene replaces this one.
            loadingScreen.SetActive(true);
            UnityEngine.SceneManagement.SceneManager.LoadScene("the jump game");
        }

        if ((custom && Input.touchCount == 0 && !Input.mousePresent) || (custom && !Input.GetMouseButton(0)))
        {
            loadingScreen.SetActive(true);
            UnityEngine.SceneManagement.SceneManager.LoadScene("custome character");
        }

        if ((play1 && Input.touchCount == 0 && !Input.mousePresent) || (play1 && !Input.GetMouseButton(0)))
        {
            loadingScreen.SetActive(true);
            UnityEngine.SceneManagement.SceneManager.LoadScene("level 1");
        }

        if ((play3 && Input.touchCount == 0 && !Input.mousePresent) || (play3 && !Input.GetMouseButton(0)))
        {
            loadingScreen.SetActive(true);
            UnityEngine.SceneManagement.SceneManager.LoadScene("level 3");
        }

        if ((howToPlay && Input.touchCount == 0 && !Input.mousePresent) || (howToPlay && !Input.GetMouseButton(0)))
        {
            loadingScreen.SetActive(true);
            // Index 6 is the same scene that Start forces on the first run.
            UnityEngine.SceneManagement.SceneManager.LoadScene(6);
        }
    }
}

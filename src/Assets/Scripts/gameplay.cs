/*
 * Runs one round of a memory game: the player repeats a four-colour pattern on touch or mouse
 * buttons, and each correct pattern makes the character jump a falling door. Start counts plays in
 * PlayerPrefs so an ad shows on every fourth load, then sizes the level bar and sets the head mesh
 * and colours. Each Update is skipped while an ad is showing. Otherwise it plays the round,
 * checking taps and advancing doors, coins, camera and score on success. Once the static lost flag
 * is set, it plays the lose animation and waits for restart or back, found by raycasting from the
 * pointer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gameplay : MonoBehaviour
{
    public GameObject loadingScreen;
    private int bubblesCollected;
    #region all variables for the level bar
    /// <summary>
    /// Only the local y distance between these two is used; Start splits it into NumberOfLevels
    /// steps.
    /// </summary>
    public Transform heighestLevel;
    public Transform lowestLevel;
    /// <summary>
    /// The z distance that the doors' return position drops at each ten-point milestone.
    /// </summary>
    private float bringDownLevelNumber;

    /// <summary>
    /// Divides both the bar growth and the drop distance in Start, so it should be a positive
    /// count.
    /// </summary>
    public float NumberOfLevels;
    public Image levelBar;//---> holds the heigth reference for the level bar
    public float incrementLevelBar;//---> holds how much the level bar will increese by(divides the height by 100)
    #endregion

    #region the coins
    /// <summary>
    /// coinIndex picks which of these may appear after a jump and wraps back to 0 at
    /// coinList.Length.
    /// </summary>
    public GameObject[] coinList;
    public int coinIndex;
    #endregion

    public Animator anime;

    #region Buttons
    public GameObject restartButton;
    public GameObject BackButton;

    public AudioSource buttonSound;
    public AudioSource loseSound;
    public Text TextScore;

    public Text CurrentLevel;
    #endregion

    #region colours and button overlays for flashing on lose
    /// <summary>
    /// Overwritten in Start, so it needs at least four slots; indices match the input codes red 0,
    /// green 1, blue 2, yellow 3.
    /// </summary>
    public Color[] m_fourColours;
    /// <summary>
    /// Indexed by pattern position, so it needs as many entries as the pattern has.
    /// </summary>
    public Image[] m_patternOverlay; //it is what flashes when you have inputted the wrong pattern
    /// <summary>
    /// Indexed by colour code, in the same order as m_fourColours.
    /// </summary>
    public Image[] m_buttonOverlay; //it is what flashes when you have inputted the wrong pattern
    public Image[] picturesForPattern;
    /// <summary>
    /// p1 to p4 show the four pattern colours from left to right.
    /// </summary>
    public Image p1;
    public Image p2;
    public Image p3;
    public Image p4;
    #endregion

    #region buttons
    public GameObject m_red;
    public GameObject m_yellow;
    public GameObject m_green;
    public GameObject m_blue;
    #endregion

    #region ints for random patern gen and when you have inputted the patern
    public int numberGet;//--<number of inputs you have to get correct
    public int maxValueForRandom;//--<the total number of possible inputs for your pattern 
    /// <summary>
    /// Reset to -1 after each jump; pattern values are 0 to 3, so -1 never matches until the player
    /// taps.
    /// </summary>
    private int[] m_yourInput = new int[4];//--<the input you have entered
    /// <summary>
    /// Both arrays start as all zeros, so they match on the first frame and a jump fires at once,
    /// taking Score from -1 to 0.
    /// </summary>
    private int[] m_thePatern = new int[4];//--<the patern you must enter
    #endregion

    #region all of these are used to find the button being pressed
    /// <summary>
    /// Set when a colour is entered and cleared only in a frame when the pointer hits nothing, so a
    /// held press counts once and sliding to another colour does not re-arm it.
    /// </summary>
    private bool red_touch;
    private bool green_touch;
    private bool blue_touch;
    private bool yellow_touch;
    /// <summary>
    /// Set on the first press; the scene loads on the following frame, after the loading screen has
    /// been switched on.
    /// </summary>
    private bool restart;
    private bool back;
    #endregion

    #region anything to do with the door/poll comeing down and him jumping
    public Transform m_cam;     
    public float m_camIncreDistance; 
    /// <summary>
    /// Target the camera eases toward; its x grows by m_camIncreDistance per jump.
    /// </summary>
    public Vector3 m_camNewLocation; 
    public Transform m_parentLoopToPosition;
    /// <summary>
    /// Local position a door is reset to after a jump; it starts at door 0's position and its z
    /// lowers at score milestones.
    /// </summary>
    private Vector3 m_pollGoBackTo;
    public GameObject m_character;
    public Vector3 stopDoor;
    /// <summary>
    /// Also indexes coinList for hiding a coin and m_doorList for the door reset; it wraps at
    /// m_ParentObjectsList.Length.
    /// </summary>
    private int m_parentObjectIndex = 0; //---> it is the objMa section for the parent objects on the pole  
    /// <summary>
    /// The selected door starts falling once its x is no more than 2 beyond this point.
    /// </summary>
    public Transform startDroppingPollPos;
    public GameObject m_setActiveWhenLost;
    public GameObject[] m_ParentObjectsList;
    public GameObject[] m_doorList;
    #endregion

    #region all i do for changing the sellection poll
    /// <summary>
    /// Reassigned every frame from m_doorList; the empty object made in Start only gives it a value
    /// before then.
    /// </summary>
    private GameObject pollSellected; //--> gets the door to fall.
    /// <summary>
    /// Starts three slots ahead of m_parentObjectIndex; both advance by one per jump and wrap at
    /// their own array lengths.
    /// </summary>
    private int m_pollGoDownIndex = 3;
    #endregion

    /// <summary>
    /// Static, so it keeps its value across scene loads; Start and the restart branch set it back
    /// to false.
    /// </summary>
    public static bool lost = false; //--> you have lost if true
    private int Score = -1; //--> the score(-1 so that the first door you jump over starts at score 0)

    #region head peices
    public GameObject theeHeadPeice;
    public holdColoursAndHehPeices hchp;
    #endregion

    #region for when you lose the platformer
    /// <summary>
    /// flashTogle picks whether the overlays are fading out (true) or back in (false); justLost
    /// makes the lose sound play once.
    /// </summary>
    private bool flashTogle = true;
    private bool justLost = true;
    /// <summary>
    /// The pattern slot and the button overlay that were wrong; both pulse together after a loss.
    /// </summary>
    private Image flashUp;
    private Image flashDown;
    #endregion

    #region for collecting the pattern from taking input
    private bool correctPatern;
    /// <summary>
    /// Position in the pattern that the next tap fills; it reaches 4 when the whole pattern is
    /// entered, and further taps are then ignored.
    /// </summary>
    private int nextIndexForInput;
    #endregion

    #region for the jump
    private bool jump;
    /// <summary>
    /// A tenth of the starting x scale; the lose effect appears once the shrinking character gets
    /// this small.
    /// </summary>
    private float scaleTo;
    #endregion

    private void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");

        // For example, 6 levels gives 1/6 per step, so six steps add 1 to the bar's x scale.
        incrementLevelBar = 1 / NumberOfLevels;

        // For example, a 12-unit gap over 6 levels gives a drop of 2 per milestone.
        bringDownLevelNumber = Mathf.Abs(lowestLevel.localPosition.y - heighestLevel.localPosition.y) / NumberOfLevels;

        scaleTo = m_character.transform.localScale.x / 10;

        #region to show an ad after 4 tries
        // Counts loads of this scene; on the fourth load an ad shows and the counter restarts at
        // 0.
        int timesTried = PlayerPrefs.GetInt("trys", 0);
        timesTried++;
        PlayerPrefs.SetInt("trys", timesTried);

        if(timesTried >= 4)
        {
            Advertisement.Show();
            PlayerPrefs.SetInt("trys", 0);
        }
        #endregion

        #region all variables set to fale etc
        lost = false;

        // The saved head index defaults to 8, so allHeadPeices needs at least nine entries when
        // nothing is saved.
        theeHeadPeice.GetComponent<MeshFilter>().mesh = hchp.allHeadPeices[PlayerPrefs.GetInt("headP sellect",8)];

        pollSellected = new GameObject();
        m_pollGoBackTo = m_doorList[0].transform.localPosition;

        m_camNewLocation = m_cam.position;
        #endregion

        #region setup colours for patterns
        m_fourColours[0] = Color.red;
        m_fourColours[1] = new Color(0, 0.6f, 0,1);
        m_fourColours[2] = Color.blue;
        m_fourColours[3] = Color.yellow;
        #endregion
    }

    private void Update()
    {
        // The whole frame, input included, is skipped while an ad covers the screen.
        if(Advertisement.isShowing==false)
        {
            Debug.Log("the pattern=(" + m_thePatern[0] + "" + m_thePatern[1] + "" + m_thePatern[2] + "" + m_thePatern[3] + ") your Input=(" + m_yourInput[0] + "" + m_yourInput[1] + "" + m_yourInput[2] + "" + m_yourInput[3] + ")");

            // The pattern only counts once the camera is within 2 units of its target, so a new
            // jump waits for the camera to catch up with the last one.
            if (m_cam.position.x > m_camNewLocation.x - 2 && m_yourInput[0] == m_thePatern[0] && m_yourInput[1] == m_thePatern[1] && m_yourInput[2] == m_thePatern[2] && m_yourInput[3] == m_thePatern[3])
            {
                correctPatern = true;
            }
            else
            {
                correctPatern = false;
            }

            if (!lost)
            {
                #region the door to move down and go up

                // && binds tighter than ||, so the q key only works when the camera is within 1.2
                // units, while a correct pattern needs only the 2-unit check above.
                if (correctPatern || Input.GetKeyDown("q") && m_cam.position.x > m_camNewLocation.x - 1.2f)//---> input true if the player has entered the correct patern
                {
                    Score++;
                    anime.SetTrigger("jump");
                    jump = true;

                    #region make the level bar higher
                    // The bar grows at scores 0, 10, 20, 30, 40 and 50, six times in all; each
                    // case from 10 on also lowers the door reset height.
                    switch (Score)
                    {
                        case 0:
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 10:
                            m_pollGoBackTo.z -= bringDownLevelNumber;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 20:
                            m_pollGoBackTo.z -= bringDownLevelNumber;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 30:
                            m_pollGoBackTo.z -= bringDownLevelNumber;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 40:
                            m_pollGoBackTo.z -= bringDownLevelNumber;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 50:
                            m_pollGoBackTo.z -= bringDownLevelNumber;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                    }
                    #endregion

                    #region setup the new patern the player must enter
                    for (int i = 0; i < m_thePatern.Length; i++)
                    {
                        // Random.Range with ints excludes the upper bound, giving codes 0 to 3.
                        m_thePatern[i] = Random.Range(0, 4);
                    }

                    p1.color = m_fourColours[m_thePatern[0]];
                    p2.color = m_fourColours[m_thePatern[1]];
                    p3.color = m_fourColours[m_thePatern[2]];
                    p4.color = m_fourColours[m_thePatern[3]];
                    #endregion

                    #region section of code for the holding of all th rings when the jump sucessfully.
                    // Hides the coin at the parent index before that index advances, which can
                    // differ from coinIndex if the arrays have different lengths.
                    coinList[m_parentObjectIndex].SetActive(false);
                    #endregion

                    #region edited shit 
                    // Moves the object just jumped to the loop point, so the parent objects cycle
                    // ahead of the player.
                    m_ParentObjectsList[m_parentObjectIndex].transform.position = m_parentLoopToPosition.position; //-->move the wower bucket to the top

                    m_pollGoDownIndex++;

                    m_parentObjectIndex++;

                    coinIndex++;
                    #endregion

                    #region all the integer checks for the different lists of objects
                    if (coinIndex >= coinList.Length)
                    {
                        coinIndex = 0;
                    }

                    if (m_pollGoDownIndex >= m_doorList.Length)
                    {
                        m_pollGoDownIndex = 0;
                    }

                    if (m_parentObjectIndex >= m_ParentObjectsList.Length)
                    {
                        m_parentObjectIndex = 0;
                    }
                    #endregion

                    #region sometimes show a coin
                    // Random.Range(0, 3) yields 0, 1 or 2, so a coin appears on about one jump in
                    // three.
                    if (Random.Range(0, 3) == 0)
                    {
                        coinList[coinIndex].SetActive(true);
                    }
                    #endregion

                    // Uses the index after it has advanced and wrapped, so the door moved back up
                    // is the next slot, not the one just jumped.
                    m_doorList[m_parentObjectIndex].transform.localPosition = m_pollGoBackTo;//-->bring the door back down

                    #region move the camera
                    m_camNewLocation.x += m_camIncreDistance;
                    #endregion

                    #region set the input to nothing so you have to enter the new patern
                    // Writing -1 keeps correctPatern false until all four new entries are tapped.
                    m_yourInput[0] = -1; m_yourInput[1] = -1; m_yourInput[2] = -1; m_yourInput[3] = -1;
                    #endregion

                    nextIndexForInput = 0;
                }
                #endregion

                #region save the score if you got a new high score.
                // GetInt returns 0 for a missing key, so a new high score is only saved from a
                // score of 1.
                if(Score>PlayerPrefs.GetInt("score"))
                {
                    PlayerPrefs.SetInt("score", Score);
                }
                TextScore.text = "Score: " + Score.ToString();
                #endregion

                Debug.Log(pollSellected.name);

                // Closes 5 × deltaTime of the remaining gap each frame, about 8% at 60 fps, so the
                // camera slows as it nears the target.
                m_cam.position = Vector3.Lerp(m_cam.position, m_camNewLocation, 5 * Time.deltaTime);//-->moves the camera smoothly

                #region section of code that sselects the door and moved it down unsselected doors stay high and you are not selecting them.
                pollSellected = m_doorList[m_pollGoDownIndex];//-->gets the index of the door that is selected and is in path of player

                // The door only falls once it is close to the drop point on x; doors further along
                // stay up.
                if (pollSellected.transform.position.x <= startDroppingPollPos.position.x + 2)
                {
                    pollSellected.transform.position += Vector3.down * 3 * Time.deltaTime;//-->makes the gate fall
                }
                #endregion

                #region jump section
                if (jump)
                {
                    // The jump ends 23 units above the door. Speed is (door y + 27 − character y)
                    // / 10 × 60 per second: 162 with a 27-unit gap, and never under 24 before the
                    // cutoff, so the cutoff is always reached.
                    if (m_character.transform.position.y < pollSellected.transform.position.y + 23)
                    {
                        m_character.transform.position += Vector3.up * Time.deltaTime * ((pollSellected.transform.position.y + 27 - m_character.transform.position.y) / 10) * 60;
                    }
                    else
                    {
                        jump = false;
                    }
                }
                #endregion

                string touchObject = pressedButtonName();

                #region the checking of the inputs
                // Each colour block writes its code into the next slot and compares it at once;
                // one wrong colour sets lost and picks which overlays pulse.
                if (touchObject == "green" && !green_touch && nextIndexForInput < m_thePatern.Length)
                {
                    green_touch = true;
                    buttonSound.Play();
                    m_yourInput[nextIndexForInput] = 1;
                    m_green.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1,1, 1, 1); //flash the cuurent image too
                        m_buttonOverlay[1].color = new Color(1, 1,1);

                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[1];

                        lost = true;
                    }
                    else
                    {
                        picturesForPattern[nextIndexForInput].color = Color.grey;

                        nextIndexForInput++;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    green_touch = false;
                    m_green.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                }

                if (touchObject == "red" && !red_touch && nextIndexForInput < m_thePatern.Length)
                {
                    red_touch = true;
                    buttonSound.Play();
                    m_yourInput[nextIndexForInput] = 0;
                    m_red.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1); //flash the cuurent image too
                        m_buttonOverlay[0].color = new Color(1, 1, 1);

                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[0];

                        lost = true;
                    }
                    else
                    {
                        picturesForPattern[nextIndexForInput].color = Color.grey;

                        nextIndexForInput++;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    red_touch = false;
                    m_red.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                }

                if (touchObject == "blue" && !blue_touch && nextIndexForInput < m_thePatern.Length)
                {
                    blue_touch = true;
                    buttonSound.Play();
                    m_yourInput[nextIndexForInput] = 2;
                    m_blue.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1); //flash the cuurent image too
                        m_buttonOverlay[2].color = new Color(1, 1, 1);

                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[2];

                        lost = true;
                    }
                    else
                    {
                        picturesForPattern[nextIndexForInput].color = Color.grey;

                        nextIndexForInput++;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    blue_touch = false;
                    m_blue.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                }

                if (touchObject == "yellow" && !yellow_touch && nextIndexForInput < m_thePatern.Length)
                {
                    yellow_touch = true;
                    buttonSound.Play();
                    m_yourInput[nextIndexForInput] = 3;
                    m_yellow.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1); //flash the cuurent image too
                        m_buttonOverlay[3].color = new Color(1, 1, 1);

                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[3];

                        lost = true;
                    }
                    else
                    {
                        picturesForPattern[nextIndexForInput].color = Color.grey;

                        nextIndexForInput++;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    m_yellow.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                    yellow_touch = false;
                }
                #endregion
            }
            else
            {
                #region when you lose
                if (justLost)// plays once
                {
                    justLost = false;
                    loseSound.Play();
                }

                // Alpha falls at 2 per second to 0, then rises back to 1, so each half of the
                // pulse lasts about half a second and it repeats until the scene changes.
                if (flashUp != null && flashUp.color.a > 0 && flashTogle)// flashes the pattern the user has gotten wrong.
                {
                    flashUp.color -= new Color(0, 0, 0, 2 * Time.deltaTime);
                    flashDown.color -= new Color(0, 0, 0, 2 * Time.deltaTime);
                }
                else if (flashUp != null)
                {
                    flashTogle = false;

                    if (flashUp.color.a < 1)
                    {
                        flashUp.color += new Color(0, 0, 0, 2 * Time.deltaTime);
                        flashDown.color += new Color(0, 0, 0, 2 * Time.deltaTime);
                    }
                    else
                    {
                        flashTogle = true;
                    }
                }

                #region the animation when you lose getting smalller, rotating and then a flash of white
                // The character shrinks by 2 × deltaTime of its current scale each frame while
                // spinning at 1000 degrees per second.
                m_character.transform.localScale = Vector3.Lerp(m_character.transform.localScale, new Vector3(0, 0, 0), 2 * Time.deltaTime);

                m_character.transform.Rotate(0, 1000 * Time.deltaTime, 0);

                if(m_character.transform.localScale.x<=scaleTo)
                {
                    m_setActiveWhenLost.SetActive(true);
                    
                    // The fixed 0.3 factor is applied per frame, so this grows faster at higher
                    // frame rates.
                    m_setActiveWhenLost.transform.localScale = Vector3.Lerp(m_setActiveWhenLost.transform.localScale, new Vector3(2, 2, 2), 0.3f);
                }
                #endregion

                #region when you press restart or go back to the menu
                // Element 0 of mbutton's result is 1 only while the named button is hit.
                if (mbutton("restart")[0] == 1 && !restart)
                {
                    loadingScreen.SetActive(true);
                    restart = true;

                    loadingScreen.SetActive(true);

                    restartButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                }
                else if (restart)
                {
                    lost = false;
                    ghost.move = true;
                    restartButton.transform.localScale = new Vector3(1, 1, 1);

                    m_setActiveWhenLost.SetActive(false);

                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }

                // Checks !restart, so a back press is ignored once restart has been chosen.
                if (mbutton("back")[0] == 1 && !restart)
                {
                    loadingScreen.SetActive(true);
                    BackButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    back = true;

                    loadingScreen.SetActive(true);
                }
                else if (back)
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(1);

                    BackButton.transform.localScale = new Vector3(1, 1, 1);
                }
                #endregion
                #endregion
            }
        }
    }
    #region finge button raycasting
    /// <summary>
    /// Returns a hit flag in element 0 (1 for hit, 0 for none) and the pointer's screen x and y in
    /// elements 1 and 2. The ray starts at the raw screen position in pixels and points along world
    /// +z, so it only hits colliders placed at those coordinates. A held mouse button takes
    /// precedence over touches.
    /// </summary>
    public float[] mbutton(string buttonName)
    {
        float[] values = new float[3];//-->values to return

        if (Input.mousePresent && Input.GetMouseButton(0))// for mouse input
        {
            Ray ray = new Ray(Input.mousePosition, Vector3.forward);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject.name == buttonName)
            {
                Debug.Log(buttonName);
                values[0] = 1;
                values[1] = Input.mousePosition.x;
                values[2] = Input.mousePosition.y;
            }
        }
        else if (Input.touchCount > 0)//for touch input
        {
            for(int i = 0; i < Input.touchCount; i++)
            {
                Ray ray = new Ray(Input.GetTouch(i).position, Vector3.forward);

                RaycastHit hit;

                // values[0] == 0 keeps the first touch that hits the button; later touches do not
                // overwrite it.
                if (Physics.Raycast(ray, out hit, 1000) && values[0] == 0 && hit.collider.gameObject.name == buttonName)
                {
                    Debug.Log(buttonName);
                    values[0] = 1;
                    values[1] = Input.GetTouch(i).position.x;
                    values[2] = Input.GetTouch(i).position.y;
                }
            }
        }

        return values;
    }

    /// <summary>
    /// Returns the name of the collider under the held mouse button, or under the first touch that
    /// hits one; an empty string means nothing was hit.
    /// </summary>
    public string pressedButtonName()
    {
        string buttonName = string.Empty;//-->what to return

        if (Input.mousePresent && Input.GetMouseButton(0))// for mouse input
        {
            Ray ray = new Ray(Input.mousePosition, Vector3.forward);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject.name != string.Empty)
            {
                buttonName = hit.collider.name;
            }
        }
        else if (Input.touchCount > 0)//for touch input
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Ray ray = new Ray(Input.GetTouch(i).position, Vector3.forward);

                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, 1000) &&buttonName==string.Empty && hit.collider.gameObject.name != string.Empty)
                {
                    buttonName = hit.collider.name;
                }
            }
        }

        return buttonName;
    }

    #endregion

    #region moving the level bar
    /// <summary>
    /// the methode for moving the level bar
    /// </summary>
    /// <param name="moveByThisAmount">the amount to move the level bar by</param>
    /// <param name="theBar">the level bar</param>
    public void levelBarMethode(float moveByThisAmount, Image theBar)
    {
        theBar.transform.localScale += new Vector3(moveByThisAmount, 0);
        theBar.color += new Color(moveByThisAmount, -moveByThisAmount, 0);
    }
    #endregion
}

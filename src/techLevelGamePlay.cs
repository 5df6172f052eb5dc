/*
 * Runs a color-sequence game. Each round shows a random four-color pattern that the player taps
 * back on four colored buttons while pairs of slammers close in, and a correct pattern opens the
 * next door, moves the camera up and recycles the oldest segment ahead. Update first checks for a
 * completed pattern and advances the round. It then handles door motion, button presses and
 * slammer motion each frame. Once lost is set, it switches to the lose animation and the restart
 * and back buttons. pressedButtonName and mbutton turn mouse or touch positions into hit object
 * names; levelBarMethode grows the progress bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class techLevelGamePlay : MonoBehaviour {


    public GameObject loadingScreen;
    public float maxSpeedForCrushers;
    /// <summary>
    /// Computed in Start from the speed range and level count, so any Inspector value is replaced.
    /// </summary>
    private float speedIncement;
    /// <summary>
    /// Used as a divisor in Start for both the speed step and the bar step, so it must not be zero.
    /// </summary>
    public float NumberOfLevels;
    public Image levelBar;
    /// <summary>
    /// Also overwritten in Start, to one level's share of the bar: 1 / NumberOfLevels.
    /// </summary>
    public float incrementLevelBar;
    public GameObject[] coinList;
    public int coinIndex;
    public GameObject m_setActiveWhenLost;
    public GameObject[] m_ParentObjectsList;
    public GameObject[] m_doorList;
    public GameObject[] rightSlamers;
    public GameObject[] leftSlamers;
    public GameObject restartButton, BackButton;
    public AudioSource buttonSound, loseSound;
    public Image[] m_patternOverlay, m_buttonOverlay;
    public Text TextScore;
    public Sprite[] m_fourImages;

    public Image[] ps;
    public Animator anime;
    public Image p1, p2, p3, p4;
    public GameObject m_red, m_yellow, m_green, m_blue;
    /// <summary>
    /// Debounce flags: each button counts once per press and is released only when a frame hits
    /// nothing. restart and back latch a menu choice so the scene loads on the following frame.
    /// </summary>
    private bool red_touch = false, green_touch = false, blue_touch = false, yellow_touch = false, restart = false, back = false;

    

    private bool sellectedDoor = false;
    public Transform m_cam;
    public float m_camIncreDistance;
    public Vector3 m_camNewLocation;
    public Transform m_parentLoopToPosition;
    private Vector3 m_doorGoBackTo;
    public GameObject m_character;
    public float slamSpeed;

    

    
        
    
    /// <summary>
    /// Makes the lose sound play only on the first lost frame; nothing in this class sets it back.
    /// </summary>
    private bool justLost = true;

    int m_parentObjectIndex = 0;

    

    Image flashUp, flashDown;
    bool flashTogle = true;
    public Vector3 stopDoor;
    


    GameObject door;
    /// <summary>
    /// Static, so the flag is shared by every instance; Start clears it because a static value
    /// outlives a scene reload.
    /// </summary>
    public static bool lost = false;

    

    bool doorGoUp = false;
    private bool correctPatern = false;

    Vector3 leftSlamerReturn;
    Vector3 rightSlamerReturn;
    /// <summary>
    /// Starts at -1 because the first successful check on the opening frame raises it to 0 and
    /// creates the first real pattern.
    /// </summary>
    int Score = -1;
    /// <summary>
    /// The three ring indices start offset from each other (segment 0, door 1, slammers 2) and wrap
    /// independently at their own array lengths.
    /// </summary>
    int m_slamersIndex = 2;
    int m_doorOpenIndex = 1;

    /// <summary>
    /// Colors are coded 0 red, 1 green, 2 blue, 3 yellow; these codes index m_fourImages and
    /// m_buttonOverlay. Both arrays start all zeros, so they match on the first frame.
    /// </summary>
    int[] m_yourInput=new int[4];
    int[] m_thePatern = new int[4];
    int nextIndexForInput=0;
    public GameObject theeHeadPeice;
    public holdColoursAndHehPeices hchp;
    /// <summary>
    /// Size at which the shrinking character is considered gone and the lose panel appears.
    /// </summary>
    float scaleTo;
    void Start () {

        // The ads service is initialised here because Advertisement.Show runs a few lines later in
        // this same method.
        Advertisement.Initialize("YOUR_GAME_ID");
        
        // Spreads the speed range over the levels. For example, slamSpeed 2, max 7 and 5 levels
        // give a step of 1, reaching 7 after the five step-ups at scores 10 to 50.
        speedIncement = ((maxSpeedForCrushers - slamSpeed) / NumberOfLevels);
        incrementLevelBar = 1 / NumberOfLevels;

        // One tenth of the starting x scale. For example, a scale of 1.5 gives 0.15.
        scaleTo = m_character.transform.localScale.x/10;
        // Counts scene starts in PlayerPrefs. Starts 1 to 3 show nothing; the 4th shows an ad and
        // resets the count to 0.
        int trys = PlayerPrefs.GetInt("trys", 0);
        trys++;
        PlayerPrefs.SetInt("trys", trys);
        if(trys>3){
            Advertisement.Show();
            PlayerPrefs.SetInt("trys", 0);
        }
        lost = false;
        // A placeholder object, so door.name can be logged before the first real door is picked.
        this.door = new GameObject();
        // Loads the chosen head mesh by its saved index, defaulting to 8. The index must be within
        // hchp.allHeadPeices.
        theeHeadPeice.GetComponent<MeshFilter>().mesh = hchp.allHeadPeices[PlayerPrefs.GetInt("headP sellect",8)];

       

        // Rest positions are taken from segment 0 only and reused for every segment, so all
        // segments need the same local layout.
        rightSlamerReturn= rightSlamers[0].transform.localPosition;
        leftSlamerReturn= leftSlamers[0].transform.localPosition;
        m_doorGoBackTo = m_doorList[0].transform.localPosition;
        m_camNewLocation = m_cam.position;
    }

    // Update is called once per frame
    void Update () {
        
        // All game logic, including the lose screen, freezes while an ad is on screen.
        if (!Advertisement.isShowing)
        {
            Debug.Log("the pattern=(" + m_thePatern[0] + "" + m_thePatern[1] + "" + m_thePatern[2] + "" + m_thePatern[3] + ") your Input=(" + m_yourInput[0] + "" + m_yourInput[1] + "" + m_yourInput[2] + "" + m_yourInput[3] + ")");

            if (m_yourInput[0] == m_thePatern[0] && m_yourInput[1] == m_thePatern[1] && m_yourInput[2] == m_thePatern[2] && m_yourInput[3] == m_thePatern[3])
            {
                // A match only counts once the camera is within 2 units of its target. This stops
                // the next round from starting while the camera is still climbing.
                if (m_cam.position.y > m_camNewLocation.y -2)
                {
                    correctPatern = true;
                    doorGoUp = true;
                    

                }
                else
                {
                    correctPatern = false;
                }
            }
            else
            {
                correctPatern = false;
            }
            if (!lost)
            {
                // q is a keyboard shortcut that skips the pattern, under the same camera
                // condition.
                if (correctPatern ||  (Input.GetKeyDown("q") && m_cam.position.y > m_camNewLocation.y -2))
                {
                    ps[0].color = new Color(1f, 1f, 1f);
                    ps[1].color = new Color(1f, 1f, 1f);
                    ps[2].color = new Color(1f, 1f, 1f);
                    ps[3].color = new Color(1f, 1f, 1f);
                    Score++;
                    doorGoUp = true;
                    anime.SetTrigger("up");

                    // The bar grows at score 0 and at every 10 up to 50, six steps in all. Speed
                    // rises only at 10 to 50, which is five steps.
                    switch (Score)
                    {
                        case 0:
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 10:
                            slamSpeed += speedIncement;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 20:
                            slamSpeed += speedIncement;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 30:
                            slamSpeed += speedIncement;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 40:
                            slamSpeed += speedIncement;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 50:
                            slamSpeed += speedIncement;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                    }
                    for (int i = 0; i < m_thePatern.Length; i++)
                    {
                        // Random.Range with integers excludes the upper bound, so each slot gets 0
                        // to 3.
                        m_thePatern[i] = Random.Range(0, 4);
                    }
                    p1.sprite = m_fourImages[m_thePatern[0]];
                    p2.sprite = m_fourImages[m_thePatern[1]];
                    p3.sprite = m_fourImages[m_thePatern[2]];
                    p4.sprite = m_fourImages[m_thePatern[3]];
                    // Recycles the segment at m_parentObjectIndex: its door and slammers go back
                    // to their rest positions and the whole segment moves to the loop point ahead.
                    m_doorList[m_parentObjectIndex].transform.localPosition = m_doorGoBackTo;
                    
                    m_ParentObjectsList[m_parentObjectIndex].transform.position = m_parentLoopToPosition.position;
                    rightSlamers[m_parentObjectIndex].transform.localPosition = rightSlamerReturn;
                    leftSlamers[m_parentObjectIndex].transform.localPosition = leftSlamerReturn;    
                    m_doorOpenIndex++;
                    
                    
                    m_parentObjectIndex++;
                    m_slamersIndex++;

                    if (m_doorOpenIndex >= m_doorList.Length)
                    {
                        m_doorOpenIndex = 0;
                    }
                    if (m_parentObjectIndex >= m_ParentObjectsList.Length)
                    {
                        m_parentObjectIndex = 0;
                    }
                    if (m_slamersIndex >= rightSlamers.Length)
                    {
                        m_slamersIndex = 0;
                    }
                    
                    coinIndex++;
                    if (coinIndex >= coinList.Length)
                    {
                        coinIndex = 0;
                    }
                    // Each success moves to the next coin slot; roughly one time in three that
                    // coin is switched on.
                    if (Random.Range(0, 3) == 0)
                    {
                        coinList[coinIndex].SetActive(true);
                    }

                    m_camNewLocation.y += m_camIncreDistance;
                    // -1 is not a color code, so the match check fails until four new presses
                    // arrive.
                    m_yourInput[0] = -1;
                    m_yourInput[1] = -1;
                    m_yourInput[2] = -1;
                    m_yourInput[3] = -1;
                    nextIndexForInput = 0;

                  

                }
                // Best score is saved under score2 whenever the current score passes it.
                if (Score > PlayerPrefs.GetInt("score2"))
                {
                    PlayerPrefs.SetInt("score2", Score);
                }

                TextScore.text = "Score: " + Score.ToString();

                Debug.Log(door.name);
                // Eases the camera a fraction of the remaining gap each frame (3 × deltaTime), so
                // it slows as it nears the target.
                m_cam.position = Vector3.Lerp(m_cam.position, m_camNewLocation, 3 * Time.deltaTime);
                // Latches the door to open at the start of each movement, so changing
                // m_doorOpenIndex mid-move does not swap doors.
                if (!sellectedDoor)
                {
                    sellectedDoor = true;
                    door = m_doorList[m_doorOpenIndex];
                }

                // Slides the door along +z at 25 units per second until it passes stopDoor.z. Then
                // the latch and the up flag clear, which also fires once per idle frame.
                if (doorGoUp && door.transform.position.z < stopDoor.z)
                {

                    door.transform.position += Vector3.forward * 25 * Time.deltaTime;
                }
                else
                {
                    sellectedDoor = false;
                    doorGoUp = false;

                }
                
                // An empty result means nothing is pressed this frame, and only then are the
                // button flags released.
                string touchObject = pressedButtonName();





                // The index bound keeps a fifth press from writing past the four slots once the
                // pattern is complete.
                if (touchObject == "green" && !green_touch && nextIndexForInput < m_thePatern.Length)
                {

                    green_touch = true;
                    buttonSound.Play();
                    m_yourInput[nextIndexForInput] = 1;
                    m_green.transform.localScale = new Vector3(2f, 2f, 2f);
                    // A wrong color lights that pattern slot and the green button overlay at full
                    // alpha, keeps them as the pulse targets and ends the run. A right color dims
                    // the slot and moves on.
                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1);
                        m_buttonOverlay[1].color = new Color(1, 1, 1, 1);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[1];
                        lost = true;
                  

                    }
                    else { ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
                        nextIndexForInput++;


                    }

                }
                else if (touchObject == string.Empty)
                {
                    green_touch = false;
                    m_green.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                }
                // Only the slammer pair at m_slamersIndex closes in, moving along its right axis
                // at slamSpeed units per second.
                rightSlamers[m_slamersIndex].transform.localPosition += rightSlamers[m_slamersIndex].transform.right * slamSpeed * Time.deltaTime;
                leftSlamers[m_slamersIndex].transform.localPosition += leftSlamers[m_slamersIndex].transform.right * slamSpeed * Time.deltaTime;

                if (touchObject == "red" && !red_touch && nextIndexForInput < m_thePatern.Length)
                {

                    red_touch = true;
                    buttonSound.Play();
                    m_yourInput[nextIndexForInput] = 0;
                    m_red.transform.localScale = new Vector3(2f, 2f, 2f);
                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1);
                        m_buttonOverlay[0].color = new Color(1, 1, 1, 1);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[0];

                        lost = true;
                    }
                    else
                    {  ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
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
                    m_blue.transform.localScale = new Vector3(2f, 2f, 2f);
                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1);
                        m_buttonOverlay[2].color = new Color(1, 1, 1, 1);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[2];
                        lost = true;
                    }
                    else
                    {  ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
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
                    m_yellow.transform.localScale = new Vector3(2f, 2f, 2f);
                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1, 1, 1, 1);
                        m_buttonOverlay[3].color = new Color(1, 1, 1, 1);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[3];
                        lost = true;
                }
                    else
                    {  ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
                        nextIndexForInput++;

                    }


                }
                else if (touchObject == string.Empty)
                {
                    m_yellow.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                    yellow_touch = false;
                }
            }
            else
            {
                // The else branch runs every frame after losing, so one-time actions are guarded.
                if (justLost)
                {
                    justLost = false;
                    loseSound.Play();
                }
                if (flashUp != null)
                {
                    // Pulses the wrong slot and button: alpha falls at 2 per second to 0, then
                    // flashTogle holds it rising back to 1, so each half lasts about half a
                    // second.
                    if (flashUp.color.a > 0 && flashTogle)
                    {
                        flashUp.color -= new Color(0, 0, 0, 2 * Time.deltaTime);
                        flashDown.color -= new Color(0, 0, 0, 2 * Time.deltaTime);
                        
                    }
                    else
                    {
                        if (flashUp!=null)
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
                    }
                  

                }
                // The character shrinks toward zero and spins at 1000 degrees per second. Because
                // Lerp closes a fraction of the gap, scale never reaches zero, hence the scaleTo
                // threshold.
                m_character.transform.localScale = Vector3.Lerp(m_character.transform.localScale, new Vector3(0, 0, 0), 2 * Time.deltaTime);
                m_character.transform.Rotate(0, 1000 * Time.deltaTime, 0);

                if (m_character.transform.localScale.x <= scaleTo)
                {
                    m_setActiveWhenLost.SetActive(true);
                    // Moves 30% of the remaining gap toward scale 2 each frame, independent of
                    // frame time.
                    m_setActiveWhenLost.transform.localScale = Vector3.Lerp(m_setActiveWhenLost.transform.localScale, new Vector3(2, 2, 2), 0.3f);
                }

                // Restart takes two frames: the first frame of the press shows the loading screen,
                // and the next frame resets state and loads scene 5.
                if (mbutton("restart")[0] == 1 && !restart)
                {
                    loadingScreen.SetActive(true);
                    restart = true;
                    restartButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                }
                else if (restart)
                {
                    lost = false;
                    ghost.move = true;
                    restartButton.transform.localScale = new Vector3(1f, 1f, 1f);
                    m_setActiveWhenLost.SetActive(false);
                    
                    SceneManager.LoadScene(5);
                }
                // Back is ignored once restart has latched. It also loads its scene on the frame
                // after the press.
                if (mbutton("back")[0] == 1 && !restart)
                {


                    loadingScreen.SetActive(true);
                    BackButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    back = true;
                }
                else if (back)
                {

                    SceneManager.LoadScene(1);
                    BackButton.transform.localScale = new Vector3(1, 1, 1);
                }


            }
        }
    }
    /// <summary>
    /// Reports whether the named object is under the pointer. It returns [1 or 0, x, y], and all
    /// zeros when not hit.
    /// </summary>
    public float[] mbutton(string buttonName)
    {
        float[] information = new float[3];

        Ray ray;        
        RaycastHit rayHit;

        
        // A held mouse button takes priority; touches are checked only when no mouse button is
        // down.
        if (Input.mousePresent && Input.GetMouseButton(0))
        {

            // Uses the screen position directly as a world origin and casts along +z. It can only
            // hit colliders placed in those same coordinates.
            ray = new Ray(Input.mousePosition, Vector3.forward);



            if (Physics.Raycast(ray, out rayHit, 1000))
            {           
                if (rayHit.collider.gameObject.name == buttonName)

                {
                    Debug.Log(buttonName);
                    information[0] = 1;
                    information[1] = Input.mousePosition.x;
                    information[2] = Input.mousePosition.y;

                }
                

            }

        }
        else if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                ray = new Ray(Input.GetTouch(i).position, Vector3.forward);

                if (Physics.Raycast(ray, out rayHit, 1000))
                {
                    // Once a touch has hit the named object, later touches are ignored, so the
                    // first matching finger's position is reported.
                    if (information[0] == 0)
                    {
                        if (rayHit.collider.gameObject.name == buttonName)

                        {
                            Debug.Log(buttonName);
                            information[0] = 1;
                            information[1] = Input.GetTouch(i).position.x;
                            information[2] = Input.GetTouch(i).position.y;

                        }

                    }

                }
            }
        }
        return information;

    }

    /// <summary>
    /// Returns the name of the first object hit by the held mouse or by any touch, or an empty
    /// string when nothing is hit.
    /// </summary>
    public string pressedButtonName()

    { string buttonName = string.Empty;
        Ray ray;
        RaycastHit rayHit;

           

        if (Input.mousePresent &&  Input.GetMouseButton(0))
            {

            ray = new Ray(Input.mousePosition, Vector3.forward);



            if (Physics.Raycast(ray, out rayHit, 1000))
            {
                if (rayHit.collider.gameObject.name != string.Empty)

                {
                 buttonName = rayHit.collider.name;



                }

            }
            
                    }
        else if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                ray = new Ray(Input.GetTouch(i).position, Vector3.forward);

                if (Physics.Raycast(ray, out rayHit, 1000))
                {
                    // The first touch that hits a named object wins, so a second finger on another
                    // button is ignored that frame.
                    if (buttonName == string.Empty)
                    {
                        if (rayHit.collider.gameObject.name != string.Empty)

                        {
                            buttonName = rayHit.collider.name;


                        }

                    }

                }
            }
        }
       return buttonName;


    }
    /// <summary>
    /// Each call widens the bar and shifts its color toward red. For example, with 5 levels, x
    /// scale grows by 0.2, red rises by 0.2 and green falls by 0.2.
    /// </summary>
    public void levelBarMethode(float moveByThisAmount, Image theBar)
    {
        theBar.transform.localScale += new Vector3(moveByThisAmount, 0);
        theBar.color += new Color(moveByThisAmount, -moveByThisAmount, 0);
    }
}

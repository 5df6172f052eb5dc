/*
 * Runs a memory round game. Each round draws a four-step pattern of values 0 to 3 and shows it as
 * number sprites, and the player must press coloured buttons coded red 0, green 1, blue 2 and
 * yellow 3. Buttons are found by raycasting from the pointer and matching collider names. A fully
 * matched pattern raises the score, opens the next door, moves the camera target forward and
 * recycles the wall behind. A wrong press sets the static lost flag, which switches Update to the
 * losing animation and the restart and back menu, and all logic pauses while an ad is showing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class levelOneGameplay : MonoBehaviour {
    public GameObject loadingScreen;
    /// <summary>
    /// Starts at -1 because the first Update already counts as a completed round (see the increment
    /// below), which lifts the score to 0.
    /// </summary>
    private int Score = -1;
    public float ghostMaxSpeed;
    public float ghostIncrementSpeed;
    public float NumberOfLevels;
    public Image levelBar;
    public float incrementLevelBar;
    public GameObject [] coinList;
    public int coinIndex;
    bool flashTogle = true;

    public GameObject m_setActiveWhenLost;
    bool justLost = true;

    public GameObject[] m_ParentObjectsList;
    public GameObject[] m_doorList;

    public GameObject restartButton;
    public GameObject BackButton;
    public AudioSource buttonSound;
    public AudioSource loseSound;
    /// <summary>
    /// Index of the next door to raise. It is incremented on each round advance before a door is
    /// chosen, so with three doors the first round picks door 2 and the next wraps to 0.
    /// </summary>
    int m_doorOpenIndex = 1;

    public Image[] m_patternOverlay;
    public Image[] m_buttonOverlay;

    public Text TextScore;

    public Sprite[] m_fourNumbers;
    public Image[] ps; //0 = p1, 1 = p2, 2 = p3, 3 = p4

    /// <summary>
    /// The pattern overlay and the button overlay lit by the last wrong press; the lost branch
    /// fades both together.
    /// </summary>
    Image flashUp;
    Image flashDown;

    public Image p1;
    public Image p2;
    public Image p3;
    public Image p4;

    
    //0,1,2,3
    int[] m_yourInput = new int[4];//0 = start, 1 = first input, 2 = second input, 3 = last input 
    /// <summary>
    /// Each entry is drawn from 0 to 3 and compared with the button code that the press handlers
    /// store in m_yourInput.
    /// </summary>
    int[] m_thePatern = new int[4];

    public GameObject m_red;
    public GameObject m_yellow;
    public GameObject m_green;
    public GameObject m_blue;
    bool red_touch = false;
    bool green_touch = false;
    bool blue_touch = false;
    bool yellow_touch = false;
    bool restart = false;
    bool back = false;

    public Transform m_cam;
    public float m_camIncreDistance;
    public Vector3 m_camNewLocation;

    public Transform m_parentLoopToPosition;
    Vector3 m_doorGoBackTo;

    public GameObject m_character;
    public Vector3 stopDoor;
    bool doorGoUp = false;
    int m_parentObjectIndex = 0;

    /// <summary>
    /// The door currently raised or rising. Start gives it an empty placeholder object so that the
    /// reset on the first round advance has something to move.
    /// </summary>
    GameObject door;
    bool sellectedDoor = false;

    /// <summary>
    /// Public and static, so it can be set from outside this class and it keeps its value across
    /// scene loads; Start clears it.
    /// </summary>
    public static bool lost = false;
    bool correctPatern = false;

    /// <summary>
    /// A tenth of the character's starting x scale; once the losing shrink reaches it, the lose
    /// panel is shown.
    /// </summary>
    float scaleTo;

    /// <summary>
    /// The pattern step that the next press is checked against. It stops at 4, which blocks further
    /// presses until the round advances.
    /// </summary>
    int nextIndexForInput=0; 


    


    // Use this for initialization
    void Start()
    {
		Advertisement.Initialize("YOUR_GAME_ID");
		// Example: a ghostMaxSpeed of 5 over 5 NumberOfLevels gives a speed step of 1 and a level
		// bar step of 0.2.
		ghostIncrementSpeed = ghostMaxSpeed / NumberOfLevels;
        incrementLevelBar = 1 / NumberOfLevels;
        scaleTo = m_character.transform.localScale.x / 10;
        // Counts scene starts in PlayerPrefs. Every fifth start shows an ad and resets the count,
        // and a finished rewarded video also resets it.
        int timesTried = PlayerPrefs.GetInt("trys");
        timesTried += 1;
        PlayerPrefs.SetInt("trys", timesTried);
        if(timesTried >= 5)
        {
            Advertisement.Show();
            PlayerPrefs.SetInt("trys", 0);
        }
        lost = false;
        door = new GameObject();
        // Every door is sent back to this local position at each round advance, so doors are
        // expected to sit at the same local offset inside their walls.
        m_doorGoBackTo = m_doorList[0].transform.localPosition;
        m_camNewLocation = m_cam.position;

    }

    // Update is called once per frame
    void Update()
    {
        if (!Advertisement.isShowing)
        {
            Debug.Log("the pattern=(" + m_thePatern[0] + "" + m_thePatern[1] + "" + m_thePatern[2] + "" + m_thePatern[3] + ") your Input=(" + m_yourInput[0] + "" + m_yourInput[1] + "" + m_yourInput[2] + "" + m_yourInput[3] + ")");
            //Determines if you have the correct pattern
            if (m_yourInput[0] == m_thePatern[0] && m_yourInput[1] == m_thePatern[1] && m_yourInput[2] == m_thePatern[2] && m_yourInput[3] == m_thePatern[3] && m_cam.position.x > m_camNewLocation.x - 2)
            {
                // Needs all four inputs to match and the camera to be within 2 units of its target
                // x. A pattern finished while the camera is still moving only counts once the
                // camera arrives.
                correctPatern = true;
                doorGoUp = true;
            }
            else
            {
                correctPatern = false;
            }
            //puts players into gameplay
            if (lost == false)
            {
                //go to the next pattern if correct or if the q key is pressed
                if (correctPatern == true || (Input.GetKeyDown("q") && m_cam.position.x > m_camNewLocation.x - 1.2f))
                {
                    // On the first frame both arrays still hold their default zeros, so they match
                    // and this block runs once to set Score to 0 and draw the first real pattern.
                    // The q key skips a round once the camera is within 1.2 units.
                    Score++;//increments score

                   
                    doorGoUp = true;
                    //Sets levelbar and increses speed of ghost on certain levels. This isn't mathematical because I want to play with the numbers later
                    switch (Score)
                    {
                        // A score of 0 only grows the level bar; scores of 10, 30, 40, 50 and 60
                        // also add one speed step to ghost.speed.
                        case 0:
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 10:
                            ghost.speed += ghostIncrementSpeed;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 30:
                            ghost.speed += ghostIncrementSpeed;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 40:
                            ghost.speed += ghostIncrementSpeed;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 50:
                            ghost.speed += ghostIncrementSpeed;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                        case 60:
                            ghost.speed += ghostIncrementSpeed;
                            levelBarMethode(incrementLevelBar, levelBar);
                            break;
                    }

                    //moves the door to the default position
                    door.transform.localPosition = m_doorGoBackTo;

                    //gets the patern for the next round
                    for (int i = 0; i < m_thePatern.Length; i++)
                    {
                        // Random.Range with int arguments leaves out the upper bound, so each
                        // value is 0 to 3.
                        m_thePatern[i] = Random.Range(0, 4);
                    }

                    //displays the new pattern; totally off topic but m_thepatern is the patern, ps is the circle with the number in the middle, and m_fournumbers is the sprite that matches the proper numbers that will go in the chircles
                    ps[0].color = new Color(1f, 1f, 1f);
					ps[1].color = new Color(1f, 1f, 1f);
					ps[2].color = new Color(1f, 1f, 1f);
					ps[3].color = new Color(1f, 1f, 1f);
                    // Pattern values index m_fourNumbers directly, so it needs at least four
                    // sprites.
                    p1.sprite = m_fourNumbers[m_thePatern[0]];
                    p2.sprite = m_fourNumbers[m_thePatern[1]];
                    p3.sprite = m_fourNumbers[m_thePatern[2]];
                    p4.sprite = m_fourNumbers[m_thePatern[3]];

                    //sends the wall loop back to the begining
                    m_ParentObjectsList[m_parentObjectIndex].transform.position = m_parentLoopToPosition.position;

                    //determines what door will open
                    m_doorOpenIndex++;
                    m_parentObjectIndex++;
                    // The door and wall indices advance together, but each wraps at its own array
                    // length.
                    if (m_doorOpenIndex >= m_doorList.Length)
                        m_doorOpenIndex = 0;
                    if (m_parentObjectIndex >= m_ParentObjectsList.Length)
                        m_parentObjectIndex = 0;
                    //dermines if coin apperes
                    coinIndex++;
                    // Coins are reused in turn, and each round has a one-in-three chance of
                    // switching the next coin back on.
                    if (coinIndex >= coinList.Length)
                        coinIndex = 0;
                    if (Random.Range(0, 3) == 0)
                        coinList[coinIndex].SetActive(true);

                    // -1 matches no pattern value, so the match check cannot pass again until four
                    // new correct presses.
                    m_yourInput[0] = -1;
                    m_yourInput[1] = -1;
                    m_yourInput[2] = -1;
                    m_yourInput[3] = -1;
                    nextIndexForInput = 0;

                    // Moving the target ahead makes the distance checks fail until the camera
                    // catches up. Each frame the camera covers a fraction 2.5 × deltaTime of the
                    // remaining gap, so it slows as it gets close.
                    m_camNewLocation.x += m_camIncreDistance;
                }

                // The best score is kept under the score3 key and is updated whenever the current
                // score passes it.
                if(Score > PlayerPrefs.GetInt("score3"))
                {
                    PlayerPrefs.SetInt("score3", Score);
                }

                TextScore.text = "Score: " + Score;
                Debug.Log(door.name);
                //moves camera to the next wall
                m_cam.position = Vector3.Lerp(m_cam.position, m_camNewLocation, 2.5f * Time.deltaTime);

                //chooses the next door and opens it
                if (sellectedDoor == false)
                {
                    // A door is chosen only when this latch is clear, so the choice holds while
                    // that door rises.
                    sellectedDoor = true;
                    door = m_doorList[m_doorOpenIndex];
                }
                // Raises the door at 25 units per second in world space until its y reaches
                // stopDoor.y.
                if (doorGoUp == true && door.transform.position.y < stopDoor.y)
                {
                    door.transform.position += Vector3.up * 25 * Time.deltaTime;
                }
                else
                {
                    // Reached once the door stops, or when no round has advanced; clearing the
                    // latch makes the next frame choose again from the current index.
                    sellectedDoor = false;
                    doorGoUp = false;
                }



                // Read once per frame and shared by all four button checks; an empty string means
                // nothing was hit.
                string touchObject = pressedButtonName();


                /**
                 * while pressedButtonName gets the name of the button being pressed each of these if statements determine if any of them are pressed.
                 * the index for each of these statements will assure that the pattern is followed in order.
                 * the other index assures the inputs correspond to the pattern input
                 * each button in the scene is named green, red, yellow and blue so that pressedButtonName can tell them apart*/

                if (touchObject == "green" && green_touch == false && nextIndexForInput < m_thePatern.Length)
                {
                    // This latch makes a held press count only once. It is cleared only when
                    // nothing at all is hit, so sliding onto another collider leaves it set.
                    green_touch = true;

                    buttonSound.Play();


                    m_yourInput[nextIndexForInput] = 1;
                    m_green.transform.localScale = new Vector3(2, 2, 2);

                    // A wrong press lights the overlay for this pattern step and this colour's
                    // button overlay, keeps both for the flash, and ends the run without advancing
                    // the step.
                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1f, 1f, 1f, 1f);
                        m_buttonOverlay[1].color = new Color(1f, 1f, 1f, 1f);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[1];
                        lost = true;
                    }
                    else
                    {
                        // A correct press dims that step's circle and moves on to the next step.
                        ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
                        nextIndexForInput += 1;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    green_touch = false;
                    m_green.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);

                }
                if (touchObject == "red" && red_touch == false && nextIndexForInput < m_thePatern.Length)
                {
                    red_touch = true;
                    buttonSound.Play();

                    m_yourInput[nextIndexForInput] = 0;
                    m_red.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1f, 1f, 1f, 1f);
                        m_buttonOverlay[0].color = new Color(1f, 1f, 1f, 1f);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[0];
                        lost = true;
                    }
                    else
                    {
                        ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
                        nextIndexForInput += 1;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    red_touch = false;
                    m_red.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                }
                if (touchObject == "blue" && blue_touch == false && nextIndexForInput < m_thePatern.Length)
                {
                    blue_touch = true;
                    buttonSound.Play();

                    m_yourInput[nextIndexForInput] = 2;
                    m_blue.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1f, 1f, 1f, 1f);
                        m_buttonOverlay[2].color = new Color(1f, 1f, 1f, 1f);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[2];
                        lost = true;
                    }
                    else
                    {
                        ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
                        nextIndexForInput += 1;
                    }
                }
                else if (touchObject == string.Empty)
                {
                    blue_touch = false;
                    m_blue.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);

                }
                if (touchObject == "yellow" && yellow_touch == false && nextIndexForInput < m_thePatern.Length)
                {
                    yellow_touch = true;
                    buttonSound.Play();

                    m_yourInput[nextIndexForInput] = 3;
                    m_yellow.transform.localScale = new Vector3(2, 2, 2);

                    if (m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
                    {
                        m_patternOverlay[nextIndexForInput].color = new Color(1f, 1f, 1f, 1f);
                        m_buttonOverlay[3].color = new Color(1f, 1f, 1f, 1f);
                        flashUp = m_patternOverlay[nextIndexForInput];
                        flashDown = m_buttonOverlay[3];
                        lost = true;
                    }
                    else
                    {
                        ps[nextIndexForInput].color = new Color(0.2f, 0.2f, 0.2f);
                        nextIndexForInput += 1;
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
                //if player has lost the character spins and shrinks away
                if(justLost == true)
                {
                    // justLost is only cleared here, so the lose sound plays once per scene load.
                    loseSound.Play();
                    justLost = false;
                }
                
                // flashUp stays null when lost was set without a wrong press, and then the flash
                // is skipped.
                if (flashUp != null)
                {
                    // Alpha falls at 2 per second down to zero and then rises back to 1, so each
                    // fade out or in lasts about half a second.
                    if (flashUp.color.a > 0 && flashTogle == true)
                    {
                        flashUp.color = flashUp.color - new Color(0, 0, 0, 2 * Time.deltaTime);
                        flashDown.color = flashDown.color - new Color(0, 0, 0, 2 * Time.deltaTime);
                    }
                    else
                    {
                        if (flashUp != null)
                        {
                            flashTogle = false;
                            if (flashUp.color.a < 1)
                            {
                                flashUp.color = flashUp.color + new Color(0, 0, 0, 2 * Time.deltaTime);
                                flashDown.color = flashDown.color + new Color(0, 0, 0, 2 * Time.deltaTime);
                            }
                            else
                                flashTogle = true;
                        }
                    }
                }

                // Shrinks the character toward zero by a fraction 2 × deltaTime of its current
                // scale each frame, while spinning it at 1000 degrees per second.
                m_character.transform.localScale = Vector3.Lerp(m_character.transform.localScale, new Vector3(0,0,0), 2 * Time.deltaTime);
                m_character.transform.Rotate(0, 1000 * Time.deltaTime, 0);

                // Example: a starting x scale of 1 puts the threshold at 0.1. Below it, the lose
                // panel appears and grows 30% of the way to scale 2 each frame.
                if (m_character.transform.localScale.x <= scaleTo)
                {
                    m_setActiveWhenLost.SetActive(true);
                    m_setActiveWhenLost.transform.localScale = Vector3.Lerp(m_setActiveWhenLost.transform.localScale, new Vector3(2,2,2), .3f);
                }



                // A press only marks restart and shows the loading screen; the scene loads on the
                // next frame, after that state has been drawn.
                if (mbutton("restart")[0] == 1 && restart == false)
                {
                    loadingScreen.SetActive(true);
                    restart = true;
                    restartButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                }
                else if (restart == true)
                {
                    // Clears the static lost flag and sets the static ghost.move back on before
                    // loading build index 4.
                    lost = false;

                    ghost.move = true;
                    restartButton.transform.localScale = new Vector3(1f, 1f, 1f);
                    m_setActiveWhenLost.SetActive(false);
                    SceneManager.LoadScene(4);
                }
                // Ignored once restart has been chosen; otherwise it marks back and loads build
                // index 1 on the next frame.
                if (mbutton("back")[0] == 1 && restart == false)
                {
                    loadingScreen.SetActive(true);
                    BackButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    back = true;
                }
                else if (back == true)
                {
                    SceneManager.LoadScene(1);
                    BackButton.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }
    }
    /**
     * this returns and array with values of 
     * [0] == if a button is pressed(boolean) 
     * [1] == the x location of where it was clicked 
     * [2] == the y location of where it was touched
     * 
     * **/
    public float[] mbutton(string buttonName)
    {
        // Every entry stays zero unless the named collider is hit, so [0] is 1 on a hit and 0
        // otherwise.
        float[] values = new float[3];

        // With a mouse present and the left button held, only the mouse ray is cast; otherwise
        // each touch is tried.
        if (Input.mousePresent == true && Input.GetMouseButton(0))
        {
            Ray ray = new Ray(Input.mousePosition, Vector3.forward);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 1000f))
            {
                if (hit.collider.gameObject.name == buttonName)
                {

                    Debug.Log(buttonName);
                    values[0] = 1;
                    values[1] = Input.mousePosition.x;
                    values[2] = Input.mousePosition.y;
                }

            }

        }
        else if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Ray ray = new Ray(Input.GetTouch(i).position, Vector3.forward);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, 1000f))
                {
                    // The first touch that hits the named collider supplies the position, and
                    // later touches cannot overwrite it.
                    if (values[0] == 0 && hit.collider.gameObject.name == buttonName)
                    {

                        Debug.Log(buttonName);
                        values[0] = 1;
                        values[1] = Input.GetTouch(i).position.x;
                        values[2] = Input.GetTouch(i).position.y;
                    }

                }
            }
        }



        return values;
    }
    public string pressedButtonName()
    {
        // An empty string is the no-hit result that the button handlers use to release their
        // latches.
        string buttonName = string.Empty;
        // When a mouse is present but its button is up, the code falls through to the touch
        // branch.
        if (Input.mousePresent == true && Input.GetMouseButton(0))
        {
            Ray ray = new Ray(Input.mousePosition, Vector3.forward);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 1000f))
            {
                if (hit.collider.gameObject.name != string.Empty)
                {
                    buttonName = hit.collider.name;
                }
            }
        }
        else if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Ray ray = new Ray(Input.GetTouch(i).position, Vector3.forward);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit, 1000f))
                {
                    // The first touch that hits a named collider decides the result.
                    if (buttonName == string.Empty && hit.collider.gameObject.name != string.Empty)
                    {
                        buttonName = hit.collider.name;
                    }
                }
            }
        }



        return buttonName;
    }


    public void levelBarMethode(float moveByThisAmount, Image theBar)
    {
        // Widens the bar along x and shifts its tint from green toward red by the same amount.
        // With 0.2, the x scale gains 0.2, red rises by 0.2 and green falls by 0.2.
        theBar.transform.localScale += new Vector3(moveByThisAmount, 0f, 0f);
        theBar.color += new Color(moveByThisAmount, -moveByThisAmount, 0f);
    }
}

/*
 * Runs a tutorial for a game where the player copies a random four-colour pattern by pressing
 * coloured buttons. Each frame, Update checks whether the recorded presses match the pattern and,
 * if so, raises the score and deals a new pattern. It then raycasts the mouse or touches to find
 * the pressed button and checks that press against the next pattern slot. A wrong press sets the
 * static lost flag: the mismatched overlays pulse for about two seconds, then the round restarts.
 * A hand transform drifts toward the button the player should press next. Start must fill
 * m_fourColours first, because pattern values 0 to 3 index it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tutorialpage : MonoBehaviour {

	Image flashUp;
	Image flashDown;


	public GameObject loadingScreen;
	public GameObject backButton;
	public Text tutorialText;
	public AudioSource buttonSound;
	public AudioSource loseSound;
	public Transform hand;
	public Text TextScore;
	public Color[] m_fourColours;
	public Image[] m_patternOverlay;
	public Image[] m_buttonOverlay;
	public Image p1;
	public Image p2;//the four colours for the pattern 
	public Image p3;
	public Image p4;

	public GameObject m_red;
	public GameObject m_yellow;

	public GameObject m_green;
	public GameObject m_blue;


	public int numberGet;
	public int maxValueForRandom;
	
	/// <summary>
	/// One latch per colour, so holding a button records a single press instead of one per frame. A
	/// latch clears only on a frame when nothing at all is pressed.
	/// </summary>
	bool red_touch;
	bool green_touch;
	bool blue_touch;
	bool yellow_touch;

	public Image[] picturesForPattern;
	
	/// <summary>
	/// Both arrays start as all zeros, so the first Update counts them as a match. That takes Score
	/// from -1 to 0 and deals the first random pattern.
	/// </summary>
	int Score = -1;
	bool flashTogle = true;
	
	public static bool lost;
	
	private float timeTillRestart;
	
	private int[] m_yourInput = new int[4];
	/// <summary>
	/// Each slot holds a colour index: 0 red, 1 green, 2 blue, 3 yellow. These match the button
	/// values recorded below and the order set in Start.
	/// </summary>
	private int[] m_thePatern = new int[4]; //creates two arays with four different number values.
	private bool correctPatern;
	private int nextIndexForInput;
	

	void Start () 
	{
		
		m_fourColours[0] = Color.red;
		m_fourColours[1] = new Color(0,0.6f,0,1);
		m_fourColours[2] = Color.blue;
		m_fourColours[3] = Color.yellow;
	}
	void Update () 
	{
		 // This check runs before input is read, so a pattern completed by this frame's presses is
		 // only counted on the next frame.
		 if(m_thePatern[0] == m_yourInput[0] && m_thePatern[1] == m_yourInput[1] && m_thePatern[2] == m_yourInput[2] && m_thePatern[3] == m_yourInput[3])
		{
		correctPatern = true;
		}
		if(!lost)
		{	
			if(correctPatern || Input.GetKeyDown("q"))
			{
				// The score goes -1 to 0 on the first deal, then 0 to 1 and 1 to 2 with the
				// "Great" text. On the third completion, Score 2 passes the second test, so the
				// back button appears.
				if(Score > -1)
				{
					tutorialText.text = "Great you got it, do 2 more to go to the game";
					
					
				}
				if(Score > 1)
				{				
					tutorialText.text = "tap to go to menu";
					backButton.SetActive(true);
				}
				timeTillRestart = 0;
				Score ++;
				correctPatern = false;
				for(int i = 0; i<m_thePatern.Length;i++)
				{
					m_thePatern[i] = Random.Range(0,4);
				}
				p1.color = m_fourColours[m_thePatern[0]];
				p2.color = m_fourColours[m_thePatern[1]];//with numbers between 0 and 3
				p3.color = m_fourColours[m_thePatern[2]];
				p4.color = m_fourColours[m_thePatern[3]];
				// No button records -1, so the match check cannot pass until every slot has been
				// filled with the right colour.
				m_yourInput[0] = -1;
				m_yourInput[1] = -1;
				m_yourInput[2] = -1;
				m_yourInput[3] = -1;
				nextIndexForInput = 0;
			}
			TextScore.text = "Score: " + Score;
			// Returns an empty string when nothing is pressed, and that is the only case that
			// releases the latches and shrinks buttons back to 1.7.
			string touchObject = pressedButtonName();
			if(touchObject == "green" && green_touch == false)
			{
				green_touch = true;
				m_yourInput[nextIndexForInput] = 1;
				m_green.transform.localScale = new Vector3(2,2,2);
				
				// A press is scored only against the current slot. A mismatch lights that slot's
				// overlay and the pressed button's overlay and stores them for the pulse. A match
				// greys the slot and moves on.
				if(m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
				{
					m_patternOverlay[nextIndexForInput].color = new Color(1,1,1,1);//its on;
					m_buttonOverlay[1].color = new Color(1,1,1,1);
					flashUp = m_patternOverlay[nextIndexForInput];
					flashDown = m_buttonOverlay[1];
					
					lost = true;
				}
				else
				{
					picturesForPattern[nextIndexForInput].color = Color.grey;
					nextIndexForInput ++;
				}
				
			}
			else if(string.Equals(touchObject, string.Empty))
			{
				green_touch = false;
				m_green.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
			}		
			// This test reads the red latch, not a latch of its own.
			if(touchObject =="back" && red_touch == false)
			{
					loadingScreen.SetActive(true);
					SceneManager.LoadScene("menu");

			}
			if(touchObject == "red" && red_touch == false)
			{
				red_touch = true;
				m_yourInput[nextIndexForInput] = 0;
				m_red.transform.localScale = new Vector3(2,2,2);
				
				if(m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
				{
					m_patternOverlay[nextIndexForInput].color = new Color(1,1,1,1);
					m_buttonOverlay[0].color = new Color(1,1,1,1);
					flashUp = m_patternOverlay[nextIndexForInput];
					flashDown = m_buttonOverlay[0];
					lost = true;
				}
				else
				{
					picturesForPattern[nextIndexForInput].color = Color.grey;
					nextIndexForInput ++;
				}
			}
			else if(string.Equals(touchObject, string.Empty))
			{
				red_touch = false;
				m_red.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
			}		
			if(touchObject == "blue" && blue_touch == false)
			{
				blue_touch = true;
				m_yourInput[nextIndexForInput] = 2;
				m_blue.transform.localScale = new Vector3(2,2,2);
				
				if(m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
				{
					m_patternOverlay[nextIndexForInput].color = new Color(1,1,1,1);
					m_buttonOverlay[2].color = new Color(1,1,1,1);
					flashUp = m_patternOverlay[nextIndexForInput];
					flashDown = m_buttonOverlay[2];
					lost = true;
				}
				else
				{
					picturesForPattern[nextIndexForInput].color = Color.grey;
					nextIndexForInput ++;
				}
			}
			else if(string.Equals(touchObject, string.Empty))
			{
				blue_touch = false;
				m_blue.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
			}		
			if(touchObject == "yellow" && yellow_touch == false)
			{
				yellow_touch = true;
				m_yourInput[nextIndexForInput] = 3;
				m_yellow.transform.localScale = new Vector3(2,2,2);
				
				if(m_yourInput[nextIndexForInput] != m_thePatern[nextIndexForInput])
				{
					
					m_patternOverlay[nextIndexForInput].color = new Color(1,1,1,1);
					m_buttonOverlay[3].color = new Color(1,1,1,1);
					flashUp = m_patternOverlay[nextIndexForInput];
					flashDown = m_buttonOverlay[3];
					lost = true;
				}
				else
				{
					picturesForPattern[nextIndexForInput].color = Color.grey;
					nextIndexForInput ++;
				}
			}
			else if(string.Equals(touchObject, string.Empty))
			{
				m_yellow.transform.localScale = new Vector3(1.7f,1.7f,1.7f);
				yellow_touch = false;
			}		



		}
		else
		{
			// Alpha falls at 2 per second until it reaches 0, then flashTogle holds it rising back
			// to 1. One full pulse takes about a second; at 60 fps each frame moves alpha by about
			// 0.033.
			if(flashUp != null)
			if(flashUp.color.a > 0 && flashTogle)
			{
				flashUp.color = flashUp.color - new Color(0,0,0,2*Time.deltaTime);
				flashDown.color = flashDown.color - new Color(0,0,0,2*Time.deltaTime);
			}
			else
			{
				if(flashUp != null)
				{
					flashTogle = false;
					if(flashUp.color.a < 1)
					{
						flashUp.color = flashUp.color + new Color(0,0,0,2*Time.deltaTime);
						flashDown.color = flashDown.color + new Color(0,0,0,2*Time.deltaTime);
					}
					else
					{
						flashTogle = true;
					}
				}
			}
		}
		// After more than two seconds lost, correctPatern is forced true, so the next frame deals
		// a fresh pattern and takes Score from -1 to 0. All eight overlays are made fully
		// transparent.
		if(timeTillRestart > 2 && lost)
		{
			lost = false;
			correctPatern = true;
			m_buttonOverlay[0].color = new Color(0,0,0,0);
			m_buttonOverlay[1].color = new Color(0,0,0,0);
			m_buttonOverlay[2].color = new Color(0,0,0,0);
			m_buttonOverlay[3].color = new Color(0,0,0,0);
			//make all the flashing unvisable.
			m_patternOverlay[0].color = new Color(0,0,0,0);
			m_patternOverlay[1].color = new Color(0,0,0,0);
			m_patternOverlay[2].color = new Color(0,0,0,0);
			m_patternOverlay[3].color = new Color(0,0,0,0);
		}
		else if(lost)
		{
			// These are re-applied on every lost frame, so Score stays -1 until the restart.
			Score = -1; 
			TextScore.text = "Score: " + 0;
			tutorialText.text = "aawww use the buttons at the bottom to copy the pattern.";
			timeTillRestart += Time.deltaTime;
		}

		handScript.touch = false;
		// After the fourth correct press the index is 4, and reading the pattern with it would go
		// past the end. The guard skips the hand for that frame.
		if(nextIndexForInput < m_thePatern.Length)
		switch (m_thePatern[nextIndexForInput]) {
			case 0: 
				// Each frame the hand moves 3% of the remaining distance, so the motion depends on
				// frame rate. From 100 units away it is 97 away after one frame. Red uses a
				// 15-unit touch radius; the other colours use 30.
				hand.position = Vector3.Lerp (hand.position, m_red.transform.position, 0.03f);
			if(Vector3.Distance(hand.position, m_red.transform.position) < 15)
				{
				handScript.touch = true;
				}
			break;
			case 1:
			hand.position = Vector3.Lerp(hand.position, m_green.transform.position, 0.03f);
			if(Vector3.Distance(hand.position, m_green.transform.position) < 30)
				{
				handScript.touch = true;

				}
			break;
			case 2:
			hand.position = Vector3.Lerp(hand.position, m_blue.transform.position, 0.03f);
			if(Vector3.Distance(hand.position, m_blue.transform.position) < 30){
				handScript.touch = true;

				}
			break;
			case 3:
			hand.position = Vector3.Lerp (hand.position, m_yellow.transform.position, 0.03f);
			if(Vector3.Distance(hand.position, m_yellow.transform.position) < 30){
				handScript.touch = true;

				}
			break;

		}

	}


	/// <summary>
	/// Returns {1, x, y} when the named object is under the held mouse or under the first touch
	/// that hits it, otherwise {0, 0, 0}. A held mouse button takes priority over touches.
	/// </summary>
	public float[] mbutton(string buttonName)
	{
		float[] values = new float[3]; //create on call
		if (Input.mousePresent && Input.GetMouseButton (0)) {
			// The ray starts at the raw screen pixel position and points along +z, so it can only
			// hit colliders placed at those pixel coordinates.
			Ray ray = new Ray (Input.mousePosition, Vector3.forward);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 1000)) {
				if (hit.collider.gameObject.name == buttonName){
					Debug.Log (buttonName);
					values [0] = 1;
					values [1] = Input.mousePosition.x;
					values [2] = Input.mousePosition.y;
				
				}
			}
		}
		else if(Input.touchCount > 0)
		{
			for(int i=0; i<Input.touchCount; i++)
			{		
				Ray ray = new Ray (Input.GetTouch(i).position, Vector3.forward);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 1000)) {
					if(values[0] == 0)
				if (hit.collider.gameObject.name == buttonName)
				{
					Debug.Log (buttonName);
					values [0] = 1;
					values [1] = Input.GetTouch(i).position.x;
					values [2] = Input.GetTouch(i).position.y;
				}
				
				}		
				
				
			}
		}
		return values;
		
	}
	/// <summary>
	/// Returns the name of the collider under the held mouse or, failing that, under the earliest
	/// touch that hits anything. It returns an empty string when nothing is hit.
	/// </summary>
	public string pressedButtonName()
	{
		string buttonName = string.Empty;

		if (Input.mousePresent && Input.GetMouseButton (0)) {
			Ray ray = new Ray (Input.mousePosition, Vector3.forward);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 1000)) {
				if (hit.collider.gameObject.name != string.Empty){
					buttonName = hit.collider.name;
				}
			}
		}
		else if(Input.touchCount > 0)
		{
			for(int i=0; i<Input.touchCount; i++)
			{		
				Ray ray = new Ray (Input.GetTouch(i).position, Vector3.forward);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 1000)) {
					if( string.Equals(buttonName, string.Empty))
				if (hit.collider.gameObject.name != string.Empty)
				{
					buttonName = hit.collider.name;
				}
				
				}		
				
				
			}
		}
		return buttonName;
		
	}
	/// <summary>
	/// Adds the amount to the bar's x scale and to its red channel, and subtracts it from green.
	/// With 0.1, x scale grows by 0.1, red by 0.1 and green falls by 0.1.
	/// </summary>
	public void levelBarMethode(float moveByThisAmount, Image theBar)
	{
		theBar.transform.localScale += new Vector3(moveByThisAmount,0);
		theBar.color += new Color(moveByThisAmount,-moveByThisAmount,0);
	}
}

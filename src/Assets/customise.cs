/*
 * Drives a character customisation screen: Start restores saved colours and the chosen head-piece
 * mesh from PlayerPrefs, and Update raycasts while the mouse button is held to mark which control
 * is pressed, then acts on the first frame after release. Each colour control cycles its own index
 * through hchp.allColours, saves that index under a named key and tints one slot of characterMat.
 * The head-piece control cycles meshes, buyThis spends stored coins to unlock the shown piece, and
 * a finished rewarded video adds coins through HandleShowResult. Coins, unlock flags and
 * selections all live in PlayerPrefs, under keys shared with displayCoins and
 * holdColoursAndHehPeices.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class custimizeScript : MonoBehaviour {
    
	public holdColoursAndHehPeices hchp;
	public GameObject  loadingScreen;
	public Material[] characterMat;
	public Text costText;
	public AudioSource buttonSound;
	public GameObject HeadPeicesOnHead;
	public Material topHatMaterial;
	public GameObject HolCharacter;


	/// <summary>
	/// Next colour index to apply for each slot; each starts at 0 and wraps back to 0 after the
	/// last entry of hchp.allColours.
	/// </summary>
	int colorSellectFace;
	int colorSellectEyes;
	int colorSellectArms;
	int colorSellectPants;
	int colorSellectShirt;
	int colorSellectHeadPeice;
	/// <summary>
	/// Head-piece index shown on the character, seeded in Start from the saved selection.
	/// </summary>
	int sellectHeadPeicePART;

	/// <summary>
	/// Pressed flags, set while the mouse is held over a control and consumed once the button is
	/// released.
	/// </summary>
	bool cFace;
	bool cArms;
	bool cEyes;
	bool cPants;
	bool cShirt;
	bool cBack;
	bool cHeadPeice;
	bool cHeadPeicePART;
	bool cBuyThis;
	bool cWatchAdd;

	public GameObject addButton;
	public GameObject BuyButton;//dynamic on/off
	public GameObject faceButton;
	public GameObject eyesButton;
	public GameObject pantsButton;
	public GameObject shirtButton;
	public GameObject armsButton;
	public GameObject backButton;
	public GameObject headPeice; 
	public GameObject headPeiceButton;


	void Start () {
		BuyButton.SetActive(false);
		Advertisement.Initialize("YOUR_ADS_GAME_ID");
		// The fallback 8 is used when nothing was saved, so it must be a valid index into
		// allHeadPeices.
		sellectHeadPeicePART = PlayerPrefs.GetInt("headP sellect", 8);
		HeadPeicesOnHead.GetComponent<MeshFilter>().mesh = hchp.allHeadPeices[PlayerPrefs.GetInt("headP sellect", 8)];
		// Slots of characterMat map to parts as 0 shirt, 1 face, 2 arms, 3 pants, 4 eyes, 5 head
		// piece; the defaults apply on first run and must be valid colour indexes.
		characterMat[1].color = hchp.allColours[PlayerPrefs.GetInt("face", 3)];
		characterMat[2].color = hchp.allColours[PlayerPrefs.GetInt("arms", 3)];
		characterMat[3].color = hchp.allColours[PlayerPrefs.GetInt("pants", 5)];
		characterMat[4].color = hchp.allColours[PlayerPrefs.GetInt("eyes", 0)];
		characterMat[5].color = hchp.allColours[PlayerPrefs.GetInt("head peice", 11)];
		characterMat[0].color = hchp.allColours[PlayerPrefs.GetInt("shirt", 6)];
						    
	}

	void Update () {
		if (Input.GetMouseButton(0))
		{
			// The ray starts at the mouse position in screen pixels and points along world
			// forward, so controls are only hit if their colliders sit at matching world
			// coordinates.
			Ray ray = new Ray(Input.mousePosition, Vector3.forward);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 300))
			{
				// Matching is by collider name, so each control's collider needs exactly one of
				// these names; the 1.3 scale marks it as pressed until release.
				string hitName = hit.collider.name;
				if(hitName == "face"){cFace = true; faceButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "arms"){cArms = true; armsButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "shirt"){cShirt = true; shirtButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "eyes"){cEyes = true; eyesButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "pants"){cPants = true; pantsButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "back"){cBack = true; backButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "head peice"){cHeadPeice = true; headPeice.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == "head peice sell"){cHeadPeicePART = true; headPeiceButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == BuyButton.name){cBuyThis = true; BuyButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
				if(hitName == addButton.name){cWatchAdd = true; addButton.transform.localScale = new Vector3(1.3f,1.3f,1.3f);}
			}
		}
		else
		{
			if(cArms)
			{
				cArms = false;
				buttonSound.Play();
				armsButton.transform.localScale = new Vector3(1,1,1);
				
				// The index is saved and applied before it advances, so the stored value is the
				// colour now shown; with 12 colours, index 11 is applied and the counter then
				// wraps to 0.
				PlayerPrefs.SetInt("arms", colorSellectArms);
				characterMat[2].color = hchp.allColours[colorSellectArms];
				colorSellectArms ++;
				if(colorSellectArms == hchp.allColours.Length)
				{
					colorSellectArms = 0;
				}
			}
			if(cFace)
			{
				cFace = false;
				buttonSound.Play();
				faceButton.transform.localScale = new Vector3(1,1,1);
				
				PlayerPrefs.SetInt("face", colorSellectFace);
				characterMat[1].color = hchp.allColours[colorSellectFace];
				colorSellectFace ++;
				if(colorSellectFace == hchp.allColours.Length)
				{
					colorSellectFace = 0;
				}
			}
			if(cPants)
			{
				cPants = false;
				buttonSound.Play();
				pantsButton.transform.localScale = new Vector3(1,1,1);
				PlayerPrefs.SetInt("pants", colorSellectPants);
				characterMat[3].color = hchp.allColours[colorSellectPants];
				colorSellectPants ++;
				if(colorSellectPants == hchp.allColours.Length)
				{
					colorSellectPants = 0;
				}
			}
			if(cEyes)
			{
				cEyes = false;
				buttonSound.Play();
				eyesButton.transform.localScale = new Vector3(1,1,1);
				
				PlayerPrefs.SetInt("eyes", colorSellectEyes);
				characterMat[4].color = hchp.allColours[colorSellectEyes];
				colorSellectEyes ++;
				if(colorSellectEyes == hchp.allColours.Length)
				{
					colorSellectEyes = 0;
				}
			}
			if(cShirt)
			{
				cShirt = false;
				buttonSound.Play();
				shirtButton.transform.localScale = new Vector3(1,1,1);
				PlayerPrefs.SetInt("shirt", colorSellectShirt);
				characterMat[0].color = hchp.allColours[colorSellectShirt];
				colorSellectShirt ++;
				if(colorSellectShirt == hchp.allColours.Length)
				{
					colorSellectShirt = 0;
				}
			}
			if(cHeadPeice)
			{
				cHeadPeice = false;
				buttonSound.Play();
				headPeice.transform.localScale = new Vector3(1,1,1);
				PlayerPrefs.SetInt("head peice", colorSellectHeadPeice);
				
				HeadPeicesOnHead.GetComponent<MeshRenderer>().material = topHatMaterial;
				characterMat[5].color = hchp.allColours[colorSellectHeadPeice];
				colorSellectHeadPeice ++;
				if(colorSellectHeadPeice == hchp.allColours.Length)
				{
					colorSellectHeadPeice = 0;
			    }
			}
			if(cHeadPeicePART)
			{
				cHeadPeicePART = false;
				buttonSound.Play();
				// Advances and wraps the preview; the selection is saved only when its unlock flag
				// is 1, so locked pieces can be previewed but are not kept.
				sellectHeadPeicePART ++;
				if(sellectHeadPeicePART == hchp.allHeadPeices.Length)
				{
					sellectHeadPeicePART = 0;
			    }
				if(PlayerPrefs.GetInt(holdColoursAndHehPeices.keepUnlockedName + sellectHeadPeicePART ,0) == 1)
				{
					PlayerPrefs.SetInt("headP sellect", sellectHeadPeicePART);
				}
				HeadPeicesOnHead.GetComponent<MeshFilter>().mesh = hchp.allHeadPeices[sellectHeadPeicePART];
				headPeiceButton.transform.localScale = new Vector3(1,1,1);
			}
			if(cWatchAdd)
			{
				cWatchAdd = false;
				Advertisement.Initialize("YOUR_ADS_GAME_ID");
				ShowRewardedVideo();
				addButton.transform.localScale = new Vector3(1,1,1);
			}
			if(cBuyThis)
			{
				cBuyThis = false;
				// The unlock flag key is keepUnlockedName followed by the index, e.g. "unlocked
				// item3" for piece 3; on success the flag becomes 1 and the piece becomes the
				// saved selection.
				if(buyThis(hchp.allPrices[sellectHeadPeicePART]) && PlayerPrefs.GetInt(holdColoursAndHehPeices.keepUnlockedName+sellectHeadPeicePART) == 0)
				{
					PlayerPrefs.SetInt(holdColoursAndHehPeices.keepUnlockedName+sellectHeadPeicePART, 1);
					PlayerPrefs.SetInt("headP sellect", sellectHeadPeicePART);
				}
				BuyButton.transform.localScale = new Vector3(1,1,1);
			}
			if(cBack)
			{
				loadingScreen.SetActive(true);
				cBack = false;
				// Loads build index 1, with loadingScreen switched on first so it covers the load.
				SceneManager.LoadScene(1);
			}
		}
		// Runs every frame whatever the input, showing the buy button and price only while the
		// shown piece's flag reads 0, which includes keys never set.
		if(PlayerPrefs.GetInt(holdColoursAndHehPeices.keepUnlockedName + sellectHeadPeicePART) == 0)//can buy this one
		{
			BuyButton.SetActive(true);
			costText.text = "BUY: " + hchp.allPrices[sellectHeadPeicePART];
		}
		else
		{
			BuyButton.SetActive(false);
		}
	}
    /// <summary>
    /// Deducts cost and returns true when the coin total stored under displayCoins.m_coinCollection
    /// covers it, e.g. 40 coins and cost 25 leave 15; otherwise nothing changes and it returns
    /// false.
    /// </summary>
    public bool buyThis(int cost)
    {
        if(cost <= PlayerPrefs.GetInt(displayCoins.m_coinCollection))
        {
            int trueCoins = PlayerPrefs.GetInt(displayCoins.m_coinCollection);
            trueCoins -= cost;
            PlayerPrefs.SetInt(displayCoins.m_coinCollection, trueCoins);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Shows the "rewardedVideo" placement; the outcome arrives later through HandleShowResult.
    /// </summary>
    void ShowRewardedVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }
    /// <summary>
    /// Only a Finished result adds 15 coins to the stored total; skipped or failed videos are just
    /// logged.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {   
			int trueCoins = PlayerPrefs.GetInt(displayCoins.m_coinCollection);
			trueCoins += 15;
			PlayerPrefs.SetInt(displayCoins.m_coinCollection, trueCoins);
			
			Debug.Log("Video completed - Offer a reward to the player");
			
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    
    }
}

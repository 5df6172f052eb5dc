/*
 * Offers a rewarded ad that doubles the diamonds collected this run. The object hides itself while
 * the shared total is zero. A press whose ray hits a collider named add enlarges the button and
 * arms watchAdd, and releasing the mouse button afterwards starts the rewarded video. Its result
 * callback pays out only when the video is watched to the end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class displayAddsForDoubleBubbles : MonoBehaviour
{
    public displayBubblesCollected dbc;
    bool watchAdd = false;
    RaycastHit hit;
    public GameObject addsB;
    
    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID");
    }

    // Update is called once per frame
    void Update()
    {
        if (dbc.totalBubbles == 0)
        {
            this.gameObject.SetActive(false);
        }

        if (Input.GetMouseButton(0))
        {
            // The mouse position, which is in screen pixels, is used directly as a world-space
            // origin, and the ray points along +z.
            Ray ray = new Ray(Input.mousePosition, Vector3.forward);

            if (Physics.Raycast(ray, out hit, 300f))
            {
                if (hit.collider.name == "add")
                {
                    watchAdd = true;
                    addsB.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    
                }

            }


        }
        if (watchAdd == true)
        {
            if (Input.GetMouseButton(0) == false)
            {
                
                Advertisement.Initialize("YOUR_GAME_ID");
                watchAdd = false;
                addsB.transform.localScale = new Vector3(1, 1, 1);
                
				ShowRewardedVideo();
            }
        }
    }


    private void ShowRewardedVideo()
    {
            var options = new ShowOptions { resultCallback = HandleShowResult };

            Advertisement.Show("rewardedVideo", options);
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            int doubledBubbles = dbc.totalBubbles * 2;
            int coins = PlayerPrefs.GetInt(displayCoins.m_coinCollection);
            // Those diamonds were already stored as coins when they were picked up, so only the
            // extra half is added. With 5 collected, doubled is 10 and coins become coins − 5 +
            // 10, a gain of 5.
            PlayerPrefs.SetInt(displayCoins.m_coinCollection, coins - (doubledBubbles / 2) + doubledBubbles);
            dbc.totalBubbles = doubledBubbles;
            addsB.SetActive(false);
            PlayerPrefs.SetInt("trys", 0);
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

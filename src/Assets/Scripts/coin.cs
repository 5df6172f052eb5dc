/*
 * Spins a collectible a little each frame. When a collider on layer 9 enters its trigger, it adds
 * one to the shared diamond total and one to the coin count stored in PlayerPrefs, plays a sound
 * and hides itself.
 */
using UnityEngine;

public class coin : MonoBehaviour {

    public displayBubblesCollected dbc;
    Vector3 scale;
    float ince;
    public AudioSource m_AS;
    // Use this for initialization
    void Start () {
        scale = this.transform.localScale;
        ince = this.transform.localScale.x / 4;
	}
	
	void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == 9)
        {
            dbc.totalBubbles += 1;

            int coins = PlayerPrefs.GetInt(displayCoins.m_coinCollection);
            coins += 1;
            m_AS.Play();
            PlayerPrefs.SetInt(displayCoins.m_coinCollection, coins);
            this.gameObject.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
        this.transform.Rotate(0, 0, 2);


    }
}

using UnityEngine;

public class displayCoins : MonoBehaviour {

    public static string m_coinCollection = "coinCollectionNumber";
    public UnityEngine.UI.Text coinText;

	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame; shows 0 until the key has been saved.
        coinText.text = "Diamonds: " + PlayerPrefs.GetInt(m_coinCollection);
	}
}

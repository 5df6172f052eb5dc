using UnityEngine;
using UnityEngine.UI;

public class displayBubblesCollected : MonoBehaviour {

    
    
    public int totalBubbles;
    Text t;
    // Use this for initialization
    void Start()
    {
        t = this.gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        t.text = "diamonds: " + totalBubbles;
    }
}

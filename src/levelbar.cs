using UnityEngine;

public class levelbar : MonoBehaviour{
	// Use this for initialization
	public void Start () {
        // Sets x and y scale to 1 on start. The Vector2 conversion sets z to 0.
        this.transform.localScale = new Vector2(1, 1);
	}
	
}

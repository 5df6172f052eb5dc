/*
 * While a layer 9 collider stays inside this trigger, it sets every lost flag and stops the ghost.
 */
using UnityEngine;

public class checkIfLost : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The flag is static, so it is reset when this object starts.
        gameplay.lost = false;
    }
	
	void OnTriggerStay(Collider col)
    {
        if (col.gameObject.layer ==9)
        {
            Debug.Log("here i am");
            ghost.move = false;
            levelOneGameplay.lost = true;
            techLevelGamePlay.lost = true;
            gameplay.lost = true;
        }
    }

}

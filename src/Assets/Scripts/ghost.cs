/*
 * Moves this object rightward after a target, lerping back toward it once it falls over three
 * units behind its starting gap. Speed and move are static, so all ghosts share them and each
 * Start resets them.
 */
using UnityEngine;

public class ghost : MonoBehaviour {
//movement speed for the ghost
    public static float speed;
    public GameObject followThis;
    float minDistance;
    public static bool move = true;
    

	// Use this for initialization
	void Start () {
        speed = 7; 
        move = true;
        // Records the starting gap the ghost tries to keep.
        minDistance = Vector3.Distance(followThis.transform.position, this.transform.position);
	}
	
//while move is set the ghost follows its target
	void FixedUpdate () {
        if (move == true)
        {
            // With a starting gap of 5, catching up begins past 8.
            if (Vector3.Distance(followThis.transform.position, this.transform.position)> minDistance + 3)
            {
                this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(followThis.transform.position.x - minDistance, this.transform.position.y, this.transform.position.z),0.1f);
            }
            else
            {
                // Otherwise it moves only along x, at speed units per second.
                this.transform.position += new Vector3(Vector3.right.x * speed * Time.deltaTime, 
                                                       Vector3.right.y * 0 * Time.deltaTime, 
                                                       Vector3.right.z * 0 * Time.deltaTime);
            }
        }
	}
}

/*
 * Makes the object pulse by growing its scale on all axes to 130% of its x scale at enable time,
 * then shrinking it to 90%, and repeating.
 */
using UnityEngine;

public class bubble : MonoBehaviour {
    float startx,endx,incra;
    Vector3 piv;
    bool togle = true;

	// Use this for initialization
	void OnEnable () {
        // The bounds and rate come from the x scale at enable; for example, scale 1 gives 0.9 to
        // 1.3 at 2 units per second.
        startx = (transform.localScale.x / 100) * 90;
        endx = (transform.localScale.x / 100) * 130;
        incra = transform.localScale.x * 2;
        piv = this.transform.position;
        

	}
	
	// Update is called once per frame
	void Update () {
        float x = transform.localScale.x;
        float dt = Time.deltaTime;
        if (togle && (x < endx))
        {

            transform.localScale += new Vector3(incra * dt, incra * dt, incra * dt);
        }
        else
        {
            // Flipping here lets the shrink branch below run in the same frame.
            togle = false;
        }
        if (!togle && x > startx)
        {
            transform.localScale -= new Vector3(incra * dt, incra * dt, incra * dt);
        }
        else
        {
            togle = true;
        }
	}
}

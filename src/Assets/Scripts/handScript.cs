/*
 * Runs the same scale pulse as the button bounce, between 90% and 100% of the size at enable time
 * at a third of that size per second, but it is gated by the static touch flag instead of a timer.
 * Because touch is static, a single assignment starts or stops the pulse on every instance at
 * once.
 */
using UnityEngine;

public class handScript : MonoBehaviour {
    float startx;
    float endx;
    public static bool touch;
    float incra;
    bool togle = false;
    Vector3 piv;
    public float waitTime;
    float time;
    // Use this for initialization
    void OnEnable () {
        
        startx = this.transform.localScale.x / 100 * 90;
        endx = this.transform.localScale.x;
        incra = this.transform.localScale.x / 3;

        piv = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        float currentx = this.transform.localScale.x;
        float delta = Time.deltaTime;
        if (touch == true)
        {
            if (togle == true)
            {
                if (currentx < endx)
                {
                    
                    this.transform.localScale += new Vector3(incra * delta, incra * delta, incra * delta);

                }
                else
                {
                    togle = false;
                }
            }
            // This is not an else, so when the grow branch flips togle to false, shrinking starts
            // in the same frame.
            if (togle == false)
            {
                if (currentx > startx)
                {
                    this.transform.localScale -= new Vector3(incra * delta, incra * delta, incra * delta);
                }
                else
                {
                    togle = true;
                }
            }
        }
        else
        {
            time += Time.deltaTime;
        }
    }
}

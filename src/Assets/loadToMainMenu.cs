/*
 * Counts waitTime down each frame and loads scene build index 1 once it reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class start : MonoBehaviour {

	public float waitTime;
	void Start () {
	
	}
	void Update () {
		waitTime -= Time.deltaTime;
		if(waitTime <= 0)
		{
			SceneManager.LoadScene(1);
		}
	}
}

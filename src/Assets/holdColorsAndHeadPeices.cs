/*
 * Holds shared colour, head-piece mesh and price lists; prices match head pieces by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class holdColoursAndHehPeices : MonoBehaviour {

	public Color[] allColours;
	public Mesh[] allHeadPeices;
	public int[] allPrices;
	public static string keepUnlockedName = "unlocked item";
}

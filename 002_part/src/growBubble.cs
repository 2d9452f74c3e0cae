using UnityEngine;

//script behind the growing bubbles in the static field scene
public class growBubble : MonoBehaviour
{

	//amount of sizes.
	public const int amountOfSizes = 4;

	//index of size and strength
	public int sizeStrengthIndex;

	//points of how many bubbles have hit it
	public int bubblesAbsorbed;

	//strengths of each size
	public float[] strengths;

	//sizemultipliers of each size
	public float[] sizeMultipliers;

	//timer for abosorbing bubbles
	public float timer;


}

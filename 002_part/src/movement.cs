using UnityEngine;

/// <summary>
/// A script handling the movement and growth of the main bubble.
/// </summary>
public class movement : MonoBehaviour
{

	// normal x-z movementspeed
	public float speed;

	// vector which handles the movement.
	public Vector3 movementvector;

	// amount of sizes bubble can get.
	public const int amountOfSizes = 3;

	// index of size and strength.
	public int sizeStrengthIndex;

	// points of how many bubbles have hit it.
	public int bubblesAbsorbed;

	// strengths of each size.
	public float[] strengths;

	// sizemultipliers of each size.
	public float[] sizeMultipliers;

    // timer before bubble spawns again.
    public float deathTimer;

    /// <summary>
    /// Flag for sound, public so the Inspector or other scripts can set it.
    /// </summary>
    public bool sound;
}

using UnityEngine;

/// <summary>
/// A simple script which spawns the main player bubble after a timer.
/// </summary>
public class staticBubbleManager : MonoBehaviour
{

	// player prefab.
	public GameObject bubble;

    // timer before bubble spawns again.
    public float timer;
}

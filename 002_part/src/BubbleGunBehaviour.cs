using UnityEngine;

/// <summary>
/// Bubble gun behaviour that instantiate the bubble inside the bubble gun. 
/// </summary>
public class BubbleGunBehaviour : MonoBehaviour
{
    /// <summary>
    /// Instantiates the bubbles from the bubble gun and gives the right size to
    /// the bubble and stores the direction that the shot should go in. 
    /// </summary>
    public void ShootBubbleGun()
    {

    }
}

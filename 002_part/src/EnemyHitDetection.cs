using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Lets other sciprts subscribe to an event, that is activated whenever this script runs the "Idied" function.
/// </summary>
public class EnemyHitDetection : MonoBehaviour
{
    /// <summary>
    /// Sends the dead enemy's GameObject, which matches the OnEnemyDied(GameObject) signature in
    /// EnemySpawnManager so that method can subscribe here.
    /// </summary>
    public UnityEvent<GameObject> _onDiedEvent;

    /// <summary>
    /// Invokes the event that other scripts can subscribe to, stating that this enemy has died.
    /// </summary>
    public void Idied()
    {

    }
}

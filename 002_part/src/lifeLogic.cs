/*
 * Tracks remaining lives with three heart objects, a player spawn location and invincibility
 * flicker settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class lifeLogic : MonoBehaviour
{
    //heart logic
    public GameObject life3, life2, life1;
    public int remainingLifes;

    //spawnpoint logic
    public GameObject player;
    public Vector3 spawnLocation;

    public float _invinsibleDuration;
    public float _flickerTime;
    public MeshRenderer[] meshRenerers;


    /// <summary>
    /// Public so other components can call it, such as triggerboxLogic, which holds this as its
    /// target.
    /// </summary>
    public void removeLife() { }

    public void GameOver() { }
}

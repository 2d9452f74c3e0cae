using UnityEngine;

/// <summary>
/// The logic script of the armored closed door. Checks if there is no more
/// enemies, where every enemy script will reduce the arenaEnemies. If there is
/// no more enemies, the door will open.
/// </summary>
public class LogicGate : MonoBehaviour
{
    //checks if any wave is active
    public bool isWaveActive;
    //how fast the gate opens
    public float gateSpeed;
}

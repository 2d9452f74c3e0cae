using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Unity.VisualScripting;

/// <summary>
/// Script onto an inactive gameobject that when turned on and off, will always play an
/// audio clip.
/// </summary>
public class playAudioLoop : MonoBehaviour
{
    // The two audiosources one place and one loop
    public AudioSource AudioSource;
    /// <summary>
    /// This is a separate source from AudioSource, so the one-shot clip and the loop can play
    /// independently.
    /// </summary>
    public AudioSource audioLoop;

    // To avoid early activation of loop.
    public bool played;

}

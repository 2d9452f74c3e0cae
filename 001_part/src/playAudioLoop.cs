using UnityEngine;

public class playAudioLoop : MonoBehaviour
{
    public AudioSource AudioSource;
    public AudioSource audioLoop;

    public bool played;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When the intro source stops, the loop is started once. The played flag stops it being
        // restarted every frame.
        if (AudioSource.isPlaying == false && played == false)
        {
            audioLoop.Play();
            played = true;
        }
    }
}

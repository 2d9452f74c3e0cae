using UnityEngine;

public class staticBubbleManager : MonoBehaviour
{
    public GameObject bubble;
    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every 5 seconds a copy of the bubble is spawned here and the timer starts again.
        timer += Time.deltaTime;
        if (timer > 5)
        {
            if (bubble.activeInHierarchy == true)
            {
                Instantiate(bubble, transform.position, transform.rotation);
                timer = 0;
            }
        }
    }
}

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
        // timer is public and only ever grows here, so once past 5 the check repeats every frame.
        timer += Time.deltaTime;
        if (timer > 5)
        {
            if (bubble.activeInHierarchy == true)
            {
            }
        }
    }
}

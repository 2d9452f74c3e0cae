using UnityEngine;

public class triggerboxLogic : MonoBehaviour
{
    public lifeLogic target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only objects tagged "player_bubble" cost a life; removeLife ignores hits while
        // invincible.
        if (other.gameObject.tag == "player_bubble")
        {
            popLife();

        }
    }
    public void popLife()
    {
        target.removeLife();
    }
}

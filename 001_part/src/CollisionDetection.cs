using UnityEngine;

public class CollisionDetection : MonoBehaviour
{

    void OnCollisionEnter(Collision collision)
    {
        // Check if the colliding object has the "player_bubble" tag.
        if (collision.collider.gameObject.CompareTag("player_bubble"))
        {
            Debug.Log("Collision detected with another player bubble: " + collision.collider.gameObject.name);
            
            // Perform actions specific to collisions with other player bubbles.
            HandleCollision(collision.collider.gameObject);
        }
        else
        {

            // Destroy(this) removes only this component, not the GameObject, so the object stays
            // in the scene but no longer reports collisions.
            Destroy(this);
        }
    }

    void HandleCollision(GameObject otherBubble)
    {

        Debug.Log("Handling collision with: " + otherBubble.name);
    }
}

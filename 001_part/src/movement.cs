/*
 * Moves a bubble forward each frame at a speed set by its size index and scales it to match. It
 * removes the bubble when deathTimer runs out or when it touches layer 7. The size index comes
 * from bubblesAbsorbed, which grows when this bubble merges with another movement bubble it meets.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    public Vector3 movementvector = new Vector3(0, 0, 0);
    public float speed;
    public int bubblesAbsorbed = 2;
    public const int amountOfSizes = 3; // Amount of size steps that the player has
    public int sizeStrengthIndex = 0;
    public float[] strengths = { 10, 15, 20 }; // The size/strength number for the steps are for Index 0, 1 and 2
    public float[] sizeMultipliers = { 1, 1.5f, 2.5f }; // How much bigger the player is for their corresponding size index
    public float deathTimer = 5f;
    public bool sound = true;
    void Start()
    {
        
    }

    void Update()
    {

        if (deathTimer > 0)
        {
            deathTimer -= Time.deltaTime;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs
            // once more after the timer expires.
            Destroy(gameObject);
            GameObject.FindGameObjectWithTag("pop").GetComponent<AudioSource>().Play();
        }

        //Calculate the size index of the bubble
        sizeStrengthIndex = CalculateSizeStrengthIndex(bubblesAbsorbed);
        // Smaller bubbles are faster: with speed 1, index 0 moves 10 units per second, index 1
        // moves 4 and index 2 moves 1.
        switch (sizeStrengthIndex)
        {
            case 0:
                transform.position = transform.position + transform.forward * Time.deltaTime * speed * 10;
                break;
            
            case 1:
                transform.position = transform.position + transform.forward * Time.deltaTime * speed * 4;
                break;
            
             case 2:
                transform.position = transform.position + transform.forward * Time.deltaTime * speed;
                break;
        }
        
        
        ApplyScale(sizeStrengthIndex, sizeMultipliers, amountOfSizes);
    }

    /// <summary>
    /// Counts of 1 or less map to 0, 2 to 4 map to 1, 5 to 8 map to 2, and anything above 8 goes
    /// back to 0. Two default bubbles merging give 4, which is index 1, and two bubbles of 8 give
    /// 16, which is index 0.
    /// </summary>
    int CalculateSizeStrengthIndex(int bubbles)
    {
        // These values matter for how the size of the bubble changes
        if (bubbles <= 1)
            return 0;
        else if (bubbles <= 4)
            return 1;
        else if (bubbles <= 8)
            return 2;
        else
            return 0;
    }

    void ApplyScale(int scaleIndex, float[] scales, int amountOfSizes)
    {
        // Apply size of bubble to every index except death
        if (scaleIndex >= 0 && scaleIndex < amountOfSizes)
            transform.localScale = new Vector3(scales[scaleIndex], scales[scaleIndex], scales[scaleIndex]);
        // Apply size of bubble to the death index
        else if (scaleIndex == amountOfSizes)
            transform.localScale = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Both bubbles receive this callback. With equal counts, the one whose callback runs first
    /// absorbs the other, and the second then sees the larger count and skips the merge.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        print(collision.collider.gameObject.layer);
        if (collision.collider.gameObject.GetComponent<movement>() != null)
        {

            Debug.Log("Collision detected between " + gameObject.name + " and " + collision.collider.gameObject.name);
            movement enemyBehaviour = collision.collider.gameObject.GetComponent<movement>();
            if (enemyBehaviour.bubblesAbsorbed <= bubblesAbsorbed)
            {
                HandleCollision(enemyBehaviour);
                // sound is cleared after the first merge, so the fuse clip plays at most once per
                // bubble, while pop plays on every contact with another bubble.
                if (sound)
                {
                    GameObject.FindGameObjectWithTag("fuse").GetComponent<AudioSource>().Play();
                    sound = !sound;
                }
            }
            GameObject.FindGameObjectWithTag("pop").GetComponent<AudioSource>().Play();
            
        }
        if (collision.collider.gameObject.layer == 7) //wall
        {
            Destroy(gameObject);
        }
    }



    void HandleCollision(movement otherBubble)
    {
        if (otherBubble.bubblesAbsorbed > bubblesAbsorbed)
        {
            otherBubble.bubblesAbsorbed += bubblesAbsorbed;
            Destroy(gameObject);
            print("+");
            return;
        }
        bubblesAbsorbed += otherBubble.bubblesAbsorbed;
        Destroy(otherBubble.gameObject);
            print("+");
    }
}

using UnityEngine;

public class growBubble : MonoBehaviour
    {
        public int bubblesAbsorbed = 2;
        /// <summary>
        /// Index 3 is the last real step and has a scale of 0. ApplyScale only zeroes the scale
        /// when the index equals 4, and CalculateSizeStrengthIndex never returns 4.
        /// </summary>
        public const int amountOfSizes = 4; // Amount of size steps that the enemy has
        public int sizeStrengthIndex = 0;
        public float[] strengths = { 10, 15, 20, 0 }; // The size/strength number for the steps are for Index 0, 1 and 2
        public float[] sizeMultipliers = { 0.25f, 0.5f, 1, 0 }; // How much bigger the enemy is for their corresponding size index

        public float timer;

        // Start is called before the first frame update
        void Start()
        {
    
        }

    // Update is called once per frame
    void Update()
    {
        // The index is computed before the timer and wrap run, so the scale applied this frame is
        // based on the count from before this frame's change.
        sizeStrengthIndex = CalculateSizeStrengthIndex(bubblesAbsorbed);

        // Every 5 seconds one bubble is added. Once the count reaches 8 it wraps to 0. Example: 2
        // → 8 takes 30 s, then 0 maps to index 3 and a scale of 0.
        timer += Time.deltaTime;
        if (timer >= 5)
        {
            bubblesAbsorbed++;
            timer = 0;
        }

        if (bubblesAbsorbed >= 8)
        {
            bubblesAbsorbed = 0;
        }

        ApplyScale(sizeStrengthIndex, sizeMultipliers, amountOfSizes);
    }

        void OnCollisionEnter(Collision collision)
        {
           print(collision.collider.gameObject.layer);
         ApplyScale(sizeStrengthIndex, sizeMultipliers, amountOfSizes);
        if (collision.collider.gameObject.GetComponent<movement>() != null)
        {
            Debug.Log("Collision detected between " + gameObject.name + " and " + collision.collider.gameObject.name);
            movement enemyBehaviour = collision.collider.gameObject.GetComponent<movement>();
            HandleCollision(enemyBehaviour);
            GameObject.FindGameObjectWithTag("fuse").GetComponent<AudioSource>().Play();
        }
            // Layer 7 is treated as a wall. Touching it destroys this bubble even if a merge
            // happened in the same collision.
            if (collision.collider.gameObject.layer == 7) //wall
            {
                Destroy(gameObject);
            }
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
        /// 1 → 0, 2–4 → 1, 5–8 → 2. Anything else, including 0 and negative values, → 3.
        /// </summary>
        int CalculateSizeStrengthIndex(int bubbles)
        {
            // These values matter for how the size of the bubble changes
            if (bubbles == 1)
                return 0;
            else if (bubbles <= 4 && bubbles > 1)
                return 1;
            else if (bubbles <= 8 && bubbles > 4)
                return 2;
            else
                return 3;
        }

        void HandleCollision(movement otherBubble)
        {
            // The other bubble's count is always absorbed here, with no size comparison, unlike
            // movement.HandleCollision.
            bubblesAbsorbed += otherBubble.bubblesAbsorbed;
            Destroy(otherBubble.gameObject);
            print("+");
        }

    }

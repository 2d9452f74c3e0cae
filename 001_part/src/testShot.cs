using UnityEngine;
using UnityEngine.AI;

public class testShot : MonoBehaviour
{
    public float speed = 10;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Translate uses local space by default, so the object moves along its own forward at
        // speed units per second.
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}

/*
 * Sinks a button mesh when a Player-tagged object enters this trigger, raises it again on exit,
 * and plays the buttonClick sound when each motion ends. Enter and exit both stop the running
 * coroutine before starting the other one. So only one coroutine moves the button at a time, and a
 * reversal starts from wherever the button stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ButtonLogic : MonoBehaviour
{
    public CapsuleCollider buttonCollide;
    public float buttonPressSpeed;
    public Transform buttonLocation;
    private Coroutine currentCoroutine;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (currentCoroutine != null)
                StopCoroutine(currentCoroutine);
            currentCoroutine = StartCoroutine("MoveButtonDown", 2f);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (currentCoroutine != null)
                StopCoroutine(currentCoroutine);
            currentCoroutine = StartCoroutine("MoveButtonUp", 2f);
        }
    }

    IEnumerator MoveButtonUp()
    {
        while (buttonLocation.position.y < transform.position.y)
        {
            Vector3 ButtonUp = new Vector3(buttonLocation.position.x, buttonLocation.position.y + buttonPressSpeed * Time.deltaTime, buttonLocation.position.z);
            buttonLocation.position = ButtonUp;

            yield return null;
        }
        GameObject.FindGameObjectWithTag("buttonClick").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The button stops 0.04 below this object's height, which takes about 0.4 seconds from that
    /// height with buttonPressSpeed 0.1. If the button is already there, the loop is skipped and
    /// the click plays at once.
    /// </summary>
    IEnumerator MoveButtonDown()
    {
        while (buttonLocation.position.y > transform.position.y - 0.04f)
        {
            Vector3 ButtonDown = new Vector3(buttonLocation.position.x, buttonLocation.position.y - buttonPressSpeed * Time.deltaTime, buttonLocation.position.z);
            buttonLocation.position = ButtonDown;
            
            yield return null;
        }
        GameObject.FindGameObjectWithTag("buttonClick").GetComponent<AudioSource>().Play();
    }

    
}

/*
 * Tracks the player's lives, hiding one life icon per hit and starting a short invincibility while
 * the meshes blink. Hits taken during invincibility are ignored. Losing the last life calls
 * GameOver, which restores all three icons and moves the player to spawnLocation.
 */
using UnityEngine;

public class lifeLogic : MonoBehaviour
{
    public int remainingLifes = 3;

    public GameObject life3;
    public GameObject life2;
    public GameObject life1;

    public GameObject player;
    public Vector3 spawnLocation;

    public float _invinsibleDuration = 2f;
    public float _flickerTime = 0.05f;
    private float _flickerTimeCounter = 0.5f;
    private float _invinsibleCounter = 0;

    private bool _flickerActive = false;

    public MeshRenderer[] meshRenerers;

    // Start is called before the first frame update
    void Start()
    {
        _flickerTimeCounter = _flickerTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (_invinsibleCounter <= 0)
        {
            return;
        }

        _flickerTimeCounter -= Time.deltaTime;
        _invinsibleCounter -= Time.deltaTime;

        // When invincibility ends, the renderers are turned back on, so a blink that left them off
        // does not stay.
        if (_invinsibleCounter <= 0)
        {
            FlickerCharacter(true);
        }
        else
        {
            // shouldn't flicker yet
            if (_flickerTimeCounter > 0)
            {
                return;
            }

            // _flickerActive starts false, so the first toggle hides the meshes; with the defaults
            // 2 and 0.05 there are about 40 toggles.
            FlickerCharacter(_flickerActive);
            _flickerActive = !_flickerActive;
        }
    }

    private void FlickerCharacter(bool enabled)
    {
        foreach (MeshRenderer meshrenderer in meshRenerers)
        {
            meshrenderer.enabled = enabled;
        }
        
        _flickerTimeCounter = _flickerTime;
    }

    public void removeLife()
    {
        if (_invinsibleCounter > 0)
        {
            return;
        }

        // Case 1 returns before the decrement because GameOver has already reset the count to 3;
        // any count outside 1 to 3 is only decremented.
        switch (remainingLifes)
        {
            case 3:
                life3.SetActive(false);
                _invinsibleCounter = _invinsibleDuration;
                break;

            case 2:
                life2.SetActive(false);
                _invinsibleCounter = _invinsibleDuration;
                break;

            case 1:
                life1.SetActive(false);
                GameOver();
                return;
        }

        remainingLifes--;
    }

    public void GameOver()
    {
        remainingLifes = 3;
        life3.SetActive(true);
        life2.SetActive(true);
        life1.SetActive(true);

        CharacterController charController = player.GetComponent<CharacterController>();

        // The controller is turned off for the move because an enabled CharacterController can
        // override a position set directly.
        charController.enabled = false;
        player.transform.position = spawnLocation;
        charController.enabled = true;
    }
}

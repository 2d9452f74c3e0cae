using UnityEngine;
using UnityEngine.Events;

public class EnemyHitDetection : MonoBehaviour
{
    int lives = 3;
    public UnityEvent<GameObject> _onDiedEvent;

    private void OnCollisionEnter(Collision collision)
    {
        var layerKiller = LayerMask.NameToLayer("Projectile");
        // Only colliders on the Projectile layer cost a life. The third hit kills.
        if (collision.collider.gameObject.layer == layerKiller)
        {
            lives -= 1;
            if (lives <= 0)
            {
                Idied();
            }
        }
    }


    public void Idied()
    {
        Debug.Log("Enemy died ");
        GameObject.FindGameObjectWithTag("enemyDestroy").GetComponent<AudioSource>().Play();
        _onDiedEvent?.Invoke(gameObject);
        // The object is deactivated, not destroyed, with its lives back for when the pool reuses it.
        // Listeners receive it before it is deactivated.
        lives = 3;
        gameObject.SetActive(false);
    }
}

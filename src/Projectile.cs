/*
 * Flies a spawned projectile along its up direction at the speed from the Goblin asset its shooter
 * assigns, and destroys it with a hit effect when it touches a Player- or Wall-tagged collider.
 */
using UnityEngine;

/// <summary>
/// This is the projectile script. This is what makes the projectiles move and do things
/// </summary>
public class Projectile : MonoBehaviour
{
    [HideInInspector]
    public Vector2 target;
    [HideInInspector]
    public Goblin goblin;
    public GameObject hitEffect;

    private Rigidbody2D rb;
    private float flightTime;

    bool isLive = true;

    void Start()
    {
        flightTime = 0;
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Velocity is rewritten every frame, so the rotation given at spawn fixes the heading for
        // the whole flight.
        rb.velocity = transform.up * goblin.bulletSpeed;
        flightTime += Time.deltaTime;
        // Flight time is counted in seconds, so a projectile that hits nothing is removed after
        // 100 seconds.
        if (flightTime > 100)
            Destroy(gameObject);
    }
    void HitEffect(Vector2 _pos)
    {
        Instantiate(hitEffect, _pos, Quaternion.identity);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!isLive) return;
        if (other.CompareTag("Player"))
        {
            HitEffect(transform.position);
            Destroy(gameObject);
        }
        else if (other.CompareTag("Wall"))
        {
            HitEffect(transform.position);
            Destroy(gameObject);
        }
    }
}

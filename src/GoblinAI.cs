using UnityEngine;

/// <summary>
/// This is my most important script! This is what controls what the goblin does.
/// </summary>
public class GoblinAI : MonoBehaviour
{
    public Transform target;
    public Transform bulletsCube;
    public Goblin goblin;

    Vector2 mainLocation;
    Vector2 idleLocation;
    float idleCoolDown = 0;
    float idleCoolDownReset = 3;

    float lastAttackTime;
    SpriteRenderer renderer;

    void Awake()
    {
        renderer = transform.GetComponent<SpriteRenderer>();
        mainLocation = idleLocation = transform.position;
        renderer.sprite = goblin.left;
    }
    void Update()
    {
        float dist = Vector3.Distance(target.position, transform.position);
        if (dist <= goblin.attackRange)
        {
            // Aims from the bullet spawn point rather than the goblin body, so arrows leave toward
            // the player from where they appear.
            Vector3 vectorToTarget = target.position;
            vectorToTarget.z = 0;
            vectorToTarget.x -= bulletsCube.position.x;
            vectorToTarget.y -= bulletsCube.position.y;
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
            // Subtracting 90 degrees turns the sprite's up axis toward the target, since Atan2
            // measures from the x axis; Projectile flies along transform.up.
            bulletsCube.rotation = Quaternion.Euler(new Vector3(0, 0, angle - 90f));

            //Attack
            if (Time.time > lastAttackTime + goblin.attackCoolDown)
            {
                if (goblin.ranged) //This is if the goblin is an archer/ranged. It will shoot an arrow
                {
                    goblin.attackRanged();
                    GameObject bullet = Instantiate(goblin.bullet, bulletsCube.position, bulletsCube.rotation);
                    // The projectile stores the player's position at firing time, not a live
                    // reference.
                    bullet.GetComponent<Projectile>().target = target.position;
                    bullet.GetComponent<Projectile>().goblin = goblin;
                }
                else //This if the goblin is a warrior/melee. The goblin will attack someone if they are with its attack range
                {
                    goblin.attackMelee();
                }

                lastAttackTime = Time.time;
            }
        }
        else if (dist < goblin.lookAtDistance) //This is where the goblin follows the player
        {
            gotoLocation(target.position);
        }
        else //This is when the goblin can't see the player. All it does is wander
        {
            // The wander point changes every idleCoolDownReset seconds (3), not every frame.
            idleCoolDown -= Time.deltaTime;
            if (idleCoolDown <= 0)
            {
                idleCoolDown = idleCoolDownReset;
                // Each axis offset lies within plus or minus half of idleDistanceMulti around
                // mainLocation, so wandering never drifts from the start point.
                idleLocation = mainLocation + new Vector2((Random.value - .5f) * goblin.idleDistanceMulti, (Random.value - .5f) * goblin.idleDistanceMulti);
            }
            gotoLocation(idleLocation);
        }
    }

    void gotoLocation(Vector2 location)
    {
        // When x is equal the sprite is left unchanged, so moving straight up or down keeps the
        // last facing.
        if (transform.position.x > location.x) renderer.sprite = goblin.left;
        else if (transform.position.x < location.x) renderer.sprite = goblin.right;
        transform.position = Vector2.MoveTowards(transform.position, location, goblin.moveSpeed * Time.deltaTime);
    }
}

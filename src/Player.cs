using UnityEngine;

/// <summary>
/// Main script that moves player around.
/// </summary>
public class Player : MonoBehaviour
{
    public float moveSpeed; //This is how fast the player moves
    public float health = 100; //This is how much health the player has
    public Goblin goblin;

    /// <summary>
    /// Compares against the one Goblin asset assigned to the player, not the shooter.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Bullet")
        {
            if (goblin.goblinType == eGoblinType.Archer)
            {
                health -= 4;
            }
            else if (goblin.goblinType == eGoblinType.Wizard)
            {
                health -= 7;
            }
        }
    }
    void Start()
    {

    }

    void Update()
    {
        Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0f);
        // Normalising keeps diagonal speed equal to straight speed; zero input stays zero.
        transform.position += movement.normalized * Time.deltaTime * moveSpeed;
    }
}

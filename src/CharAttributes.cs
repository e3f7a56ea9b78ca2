using UnityEngine;

/// <summary>
/// A shared asset: runtime edits to one instance reach every object referencing it.
/// </summary>
[CreateAssetMenu(menuName = "Player/Create CharAttributes")]
public class CharAttributes : ScriptableObject
{
    // Text for description.
    public string charDescription;

    // For Image
    public Sprite icon;

    // Health and Mana
    public int health;
    public int mana;

    // Experience
    public int charLevel;
    public int currExperience;
    public int experienceTillNextLevel;

    // All Damage-giving abilities must be added somewhere
    public int attackDamage;

    // Attack power that modulate Skill Power
    public int attackPower;

    // Every extra amount that reduce damage.
    public int armor;
    public int magicReduction;

    public int attackSpeed;
    public int cooldownReduction;

    // Velocity of character (m/s)
    public int attackRange;
    public int movementSpeed;

    // Idle the player will do Idle, so what will happen if the player died.
    public AnimationClip idleAnim;

}

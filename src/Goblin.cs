using UnityEngine;

/// <summary>
/// The goblin holds all the information about the goblins. This class was created to make adding new goblins easy by putting information about the goblin in a scriptable object
/// </summary>
[CreateAssetMenu(fileName = "Goblin", menuName = "Goblin")]
public class Goblin : ScriptableObject
{
    public eGoblinType goblinType;
    /// <summary>
    /// lookAtDistance should exceed attackRange, or the chase branch in GoblinAI never runs.
    /// </summary>
    public float moveSpeed, lookAtDistance;
    public float idleDistanceMulti;
    public float attackRange, attackCoolDown, bulletSpeed;
    public Sprite left, right;
    /// <summary>
    /// This flag, not goblinType, decides whether GoblinAI spawns a bullet.
    /// </summary>
    public bool ranged;
    public GameObject bullet;

    public void attackRanged()
    {
        Debug.Log("Attacked Ranged");
    }

    public void attackMelee()
    {
        Debug.Log("Attacked Sword");
    }
}

public enum eGoblinType
{
    Archer,
    Wizard,
    Melee
}

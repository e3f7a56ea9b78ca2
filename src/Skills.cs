/*
 * Skill data asset; bossAbilities fires a skill when its hotkey is pressed and manaCost fits the
 * mana slider.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Player/Create Skill")]
public class Skills : ScriptableObject
{
    public string description;
    public Sprite icon;
    public int damage;
    public int manaCost;
    public KeyCode hotkey;
    public AnimationClip animationClip;
    public GameObject skillPrefab;
    /// <summary>
    /// Set at runtime to the clicked world point, with z zero.
    /// </summary>
    [HideInInspector]
    public Vector3 skillTarget;
}

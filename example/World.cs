/*
 * Builds one scene from the game's components, sets their fields in code, then steps the scene and
 * reports on it. The constructor empties the static Engine first, so only the newest World is
 * live. Run advances the engine a given number of frames, and State prints positions, bar values
 * and object counts. Make is static so that tests can add their own objects to the same scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The one scene, built in code from the real components, their fields set as an inspector would.
public class World
{
    /// <summary>
    /// Each frame adds 0.02 s to Time.time, so 50 frames make one second and 250 make five; the
    /// tests count frames this way.
    /// </summary>
    public const float DeltaTime = 0.02f;

    public GameObject camera, player, archer, melee, crate, boss;
    public Slider archerBar, meleeBar, bossHealth, mana;
    public Skills fireBall, explosion, charge;

    public World()
    {
        // Engine keeps the scene in static lists, so this drops every object an earlier World
        // made.
        Engine.Clear();
        // This Goblin instance is shared: the archer's GoblinAI and the player's goblin field hold
        // the same one, so changing its goblinType affects both. Its bullet is a prefab, so the
        // components added below stay out of the scene until Instantiate copies them.
        Goblin archerGoblin = new Goblin
        {
            name = "Archer", goblinType = eGoblinType.Archer, moveSpeed = 1.5f, lookAtDistance = 6,
            idleDistanceMulti = 2, attackRange = 4, attackCoolDown = 1, bulletSpeed = 8,
            left = new Sprite(), right = new Sprite(),
            ranged = true, bullet = Make("Bullet", tag: "Bullet", prefab: true)
        };
        archerGoblin.bullet.AddComponent<Projectile>().hitEffect = Make("HitEffect", prefab: true);
        archerGoblin.bullet.AddComponent<Rigidbody2D>();
        archerGoblin.bullet.AddComponent<CircleCollider2D>().isTrigger = true;

        // The player must exist before AddGoblin runs, because AddGoblin reads this field for each
        // goblin's target.
        player = Make("Player", Vector3.zero, "Player");
        Player walker = player.AddComponent<Player>();
        walker.moveSpeed = 3;
        walker.goblin = archerGoblin;
        player.AddComponent<CircleCollider2D>();

        camera = Make("Main Camera", new Vector3(0, 0, -10), "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>().target = player.transform;

        archer = AddGoblin(archerGoblin, new Vector3(8, 0, 0), out archerBar);
        melee = AddGoblin(new Goblin
        {
            name = "Melee", goblinType = eGoblinType.Melee, moveSpeed = 1, lookAtDistance = 5,
            idleDistanceMulti = 2, attackRange = 1, attackCoolDown = 1,
            left = new Sprite(), right = new Sprite()
        }, new Vector3(-8, 0, 0), out meleeBar);

        // A radius of 2 at (0,-6) reaches up to y = -4, so a bullet of radius 0.5 placed there
        // already overlaps the wall.
        Make("Wall", new Vector3(0, -6, 0), "Wall").AddComponent<CircleCollider2D>().radius = 2;
        crate = Make("Crate", new Vector3(4, 4, 0));
        // With mass 20, an Impulse-mode AddForce changes the crate's velocity by the force divided
        // by 20.
        crate.AddComponent<Rigidbody2D>().mass = 20;
        crate.AddComponent<CircleCollider2D>();

        fireBall = new Skills { hotkey = KeyCode.Q, manaCost = 20, damage = 10 };
        explosion = new Skills { hotkey = KeyCode.E, manaCost = 40, damage = 20 };
        charge = new Skills { hotkey = KeyCode.Space, manaCost = 25, damage = 15 };
        fireBall.skillPrefab = Make("FireBall", prefab: true);
        fireBall.skillPrefab.AddComponent<Rigidbody2D>();
        fireBall.skillPrefab.AddComponent<CircleCollider2D>();
        fireBall.skillPrefab.AddComponent<collision>().skill = fireBall;
        explosion.skillPrefab = Make("Explosion", prefab: true);

        boss = Make("Boss", new Vector3(0, 5, 0));
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<bossMove>().speed = 2;
        // Physics2D leaves disabled colliders out of its overlaps and queries, so the boss touches
        // nothing until this collider is switched on.
        boss.AddComponent<CircleCollider2D>().enabled = false;
        boss.AddComponent<collision>().skill = charge;
        // Both bars are children of the boss at zero offset, so they keep the boss's position as
        // it moves.
        bossHealth = AddBar(boss, "HealthBar", 50);
        bossHealth.gameObject.AddComponent<HealthCon>();
        mana = AddBar(boss, "ManaBar", 100);
        mana.gameObject.AddComponent<ManaCon>().regSpeed = 5;
        bossAbilities abilities = boss.AddComponent<bossAbilities>();
        abilities.mb = mana;
        abilities.pSkills.AddRange(new[] { fireBall, explosion, charge });
    }

    public static GameObject Make(string name, Vector3 position = default, string tag = "Untagged", Transform parent = null, bool prefab = false)
    {
        GameObject made = new GameObject(name, prefab) { tag = tag };
        made.transform.parent = parent;
        made.transform.position = position;
        return made;
    }

    static Slider AddBar(GameObject owner, string name, float value)
    {
        Slider bar = Make(name, owner.transform.position, parent: owner.transform).AddComponent<Slider>();
        bar.maxValue = 100;
        bar.value = value;
        return bar;
    }

    GameObject AddGoblin(Goblin goblin, Vector3 position, out Slider healthBar)
    {
        GameObject made = Make(goblin.name, position);
        made.AddComponent<SpriteRenderer>();
        made.AddComponent<CircleCollider2D>();
        GoblinAI ai = made.AddComponent<GoblinAI>();
        ai.target = player.transform;
        ai.goblin = goblin;
        ai.bulletsCube = Make("bulletsCube", position, parent: made.transform).transform;
        healthBar = AddBar(made, "HealthBar", 100);
        return made;
    }

    public void Run(int frames)
    {
        // A count of zero or less runs no frame.
        for (int i = 0; i < frames; i++) Engine.Frame(DeltaTime);
    }

    /// <summary>
    /// Instantiate copies keep the original's name, and Engine.Scene leaves prefabs out, so
    /// "Bullet" counts only the bullets fired into the scene.
    /// </summary>
    public static int Count(string name) => Engine.Scene.Count(o => o.name == name);

    static string At(GameObject o) => $"({o.transform.position.x:0.0}, {o.transform.position.y:0.0})";

    public string State() =>
        $"t={Time.time:0.00} player {At(player)} {player.GetComponent<Player>().health} | archer {At(archer)} {archerBar.value:0} | " +
        $"melee {At(melee)} {meleeBar.value:0} | bullets {Count("Bullet")} hit effects {Count("HitEffect")} | crate {At(crate)} | " +
        $"boss {At(boss)} {bossHealth.value:0.0} mana {mana.value:0.0} | camera {At(camera)}";
}

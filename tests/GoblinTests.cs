/*
 * Tests the player's walking, the goblins' wandering, chasing and attacks, and the bullets' ends,
 * each on a fresh World driven frame by frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GoblinTests
{
    readonly World world = new World();

    static Vector3 At(GameObject o) => o.transform.position;

    [Fact]
    public void PlayerWalksAtMoveSpeedAndNoFasterOnADiagonal()
    {
        // Both axes at 1 for one second at moveSpeed 3 should give a distance of 3, not 3√2.
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        world.Run(50);
        Assert.Equal(3, At(world.player).magnitude, 3);
        Assert.Equal(At(world.player).x, At(world.player).y, 5);
    }

    [Fact]
    public void BulletsHurtThePlayerByItsGoblinsTypeAndNothingElseDoes()
    {
        Player player = world.player.GetComponent<Player>();
        // At (5,0) the player is 3 units from the archer, inside its range of 4. The Rock trigger
        // overlaps the player but should not hurt it.
        world.player.transform.position = new Vector3(5, 0, 0);
        World.Make("Rock", new Vector3(5, 0, 0)).AddComponent<CircleCollider2D>().isTrigger = true;
        world.Run(75);
        Assert.Equal(96, player.health);
        player.goblin.goblinType = eGoblinType.Wizard;
        world.Run(50);
        Assert.Equal(89, player.health);
    }

    [Fact]
    public void AGoblinFarOffWandersNearItsStartFacingTheWayItWalks()
    {
        Goblin goblin = world.archer.GetComponent<GoblinAI>().goblin;
        float farthest = 0;
        // The player is 8 units from the archer, beyond lookAtDistance 6, so for 10 seconds the
        // archer should stay within 1 unit of (8,0) on each axis.
        for (int i = 0; i < 500; i++)
        {
            float x = At(world.archer).x;
            world.Run(1);
            Vector3 offset = At(world.archer) - new Vector3(8, 0, 0);
            Assert.True(System.Math.Abs(offset.x) <= 1.0001f && System.Math.Abs(offset.y) <= 1.0001f);
            if (At(world.archer).x != x)
                Assert.Same(At(world.archer).x < x ? goblin.left : goblin.right, world.archer.GetComponent<SpriteRenderer>().sprite);
            farthest = System.Math.Max(farthest, offset.magnitude);
        }
        Assert.True(farthest > 0.5f);
    }

    [Fact]
    public void AGoblinWithinLookAtDistanceWalksToThePlayerAtMoveSpeed()
    {
        // At 5 units, within lookAtDistance 6, one frame should move the archer 1.5 × 0.02 = 0.03
        // toward the player.
        world.player.transform.position = new Vector3(3, 0, 0);
        world.Run(1);
        Assert.Equal(8 - 1.5f * World.DeltaTime, At(world.archer).x, 4);
        Assert.Equal(0, At(world.archer).y);
    }

    [Fact]
    public void GoblinsInRangeAttackOncePerCoolDownAndOnlyArchersShoot()
    {
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        // The archer is √13 ≈ 3.6056 from (5,2), so its bullet flies along (-3,2)/3.6056 at speed
        // 8. The melee goblin is 0.5 away, inside its range of 1. The player's collider is off, so
        // bullets pass through the player.
        world.player.transform.position = new Vector3(5, 2, 0);
        world.player.GetComponent<CircleCollider2D>().enabled = false;
        world.melee.transform.position = new Vector3(5, 1.5f, 0);
        world.Run(60);
        Rigidbody2D bullet = Engine.Scene.Single(o => o.tag == "Bullet").GetComponent<Rigidbody2D>();
        Assert.Equal(-3 / 3.6056f * 8, bullet.velocity.x, 3);
        Assert.Equal(2 / 3.6056f * 8, bullet.velocity.y, 3);
        world.Run(40);
        Assert.Equal(1, World.Count("Bullet"));
        world.Run(5);
        Assert.Equal(2, World.Count("Bullet"));
        System.Console.SetOut(console);
        Assert.Contains("Attacked Ranged", log.ToString());
        Assert.Contains("Attacked Sword", log.ToString());
    }

    [Fact]
    public void ABulletEndsOnThePlayerOrAWallWithItsHitEffectAndFliesPastOthers()
    {
        Goblin goblin = world.archer.GetComponent<GoblinAI>().goblin;
        // Bullets are placed on the player, on the wall's edge and on the crate. Only the one on
        // the crate should last a frame.
        foreach (Vector3 at in new[] { At(world.player), new Vector3(0, -4, 0), At(world.crate) })
            GameObject.Instantiate(goblin.bullet, at, Quaternion.identity).GetComponent<Projectile>().goblin = goblin;
        world.Run(1);
        Assert.Equal(At(world.crate).x, At(Engine.Scene.Single(o => o.tag == "Bullet")).x);
        Assert.Equal(2, World.Count("HitEffect"));
        world.Run(5010);
        Assert.Equal(0, World.Count("Bullet"));
    }
}

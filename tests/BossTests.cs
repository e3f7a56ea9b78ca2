/*
 * Tests the boss's bars and skills, and the camera, by driving a fresh World with keys, axes and a
 * mouse point, then reading positions, velocities and bar values. xUnit builds a new class
 * instance, and so a new World, for each test. Because the engine's scene is static, parallel runs
 * are switched off. Cast fires a skill by turning a world point into mouse pixels through the
 * camera and pressing a key for one frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's static scene: they run one at a time, each in a new World.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BossTests
{
    readonly World world = new World();

    static Vector3 At(GameObject o) => o.transform.position;

    // Presses the key in one frame with the mouse over a world point.
    void Cast(KeyCode key, float x, float y)
    {
        Vector3 viewport = world.camera.GetComponent<Camera>().WorldToViewportPoint(new Vector3(x, y, 0));
        Input.mousePosition = new Vector3(viewport.x * 800, viewport.y * 600, 0);
        Input.PressKey(key);
        world.Run(1);
    }

    [Fact]
    public void CameraCatchesUpWithItsTargetOverDampTime()
    {
        // From the origin, the camera's first step toward (3,2) must be partial and along the
        // straight line, so x/3 equals y/2. After 50 more frames it should sit on the target with
        // z still at -10.
        world.player.transform.position = new Vector3(3, 2, 0);
        world.Run(1);
        Vector3 first = world.camera.transform.position;
        Assert.InRange(first.x, 0.01f, 1.5f);
        Assert.Equal(first.x / 3, first.y / 2, 3);
        world.Run(50);
        Vector3 caughtUp = world.camera.transform.position;
        Assert.Equal(3, caughtUp.x, 2);
        Assert.Equal(2, caughtUp.y, 2);
        Assert.Equal(-10, caughtUp.z);
    }

    [Fact]
    public void BarsRefillByRegSpeedAndStopAtTheirMaximum()
    {
        // Fifty frames are one second: regSpeed 5 takes mana from 40 to 45, and health is expected
        // to stop at 100.
        world.mana.value = 40;
        world.bossHealth.value = 99.5f;
        world.Run(50);
        Assert.Equal(45, world.mana.value, 3);
        Assert.Equal(100, world.bossHealth.value);
    }

    [Fact]
    public void BossMovesAtSpeedWhateverTheAxisSize()
    {
        // At axis 0.3 and speed 2, one second should still move the boss 2 units, not 0.6.
        Input.SetAxis("Horizontal", 0.3f);
        world.Run(50);
        Assert.Equal(2, At(world.boss).x, 3);
    }

    [Fact]
    public void AHotkeySpendsTheManaAndAimsAtTheMouse()
    {
        Cast(KeyCode.Q, -4, 5);
        Assert.Equal(80, world.mana.value, 0);
        Assert.Equal(-4, world.fireBall.skillTarget.x, 3);
        Assert.Equal(5, world.fireBall.skillTarget.y, 3);
    }

    [Fact]
    public void ACastNeedsTheManaAndAnotherHotkeySpendsItForNothing()
    {
        // 25 mana is under the explosion's cost of 40, so nothing is spent or made. The charge
        // costs exactly 25, so its new hotkey R empties the bar, yet the boss should stay put on
        // layer 0.
        world.mana.value = 25;
        Cast(KeyCode.E, 4, 2);
        Assert.Equal(25, world.mana.value, 0);
        Assert.Equal(0, World.Count("Explosion"));
        world.charge.hotkey = KeyCode.R;
        Cast(KeyCode.R, 1, 5);
        Assert.Equal(0, world.mana.value, 0);
        world.Run(50);
        Assert.Equal(0, At(world.boss).x);
        Assert.Equal(0, world.boss.layer);
    }

    [Fact]
    public void AFireballStartsTwoUnitsTowardTheClickFliesAtItAndGoesAfterFiveSeconds()
    {
        // The boss at (0,5) and the click at (-4,5) give the direction (-1,0). The cast frame plus
        // 249 more is 250 frames, five seconds, and two more frames pass the Destroy time.
        Cast(KeyCode.Q, -4, 5);
        GameObject ball = Engine.Scene.Single(o => o.name == "FireBall");
        Assert.Equal(-2, At(ball).x, 4);
        Assert.Equal(-20, ball.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(0, ball.GetComponent<Rigidbody2D>().velocity.y, 3);
        world.Run(249);
        Assert.True(ball);
        world.Run(2);
        Assert.False(ball);
    }

    [Fact]
    public void TheExplosionPushesBodiesCentredWithinItsRadiusAwayFromTheClick()
    {
        // Edge is 5.3 units from the click at (4,2); the crate is 2 units straight above it, so
        // only the crate is pushed, along (0,1).
        GameObject edge = World.Make("Edge", new Vector3(9.3f, 2, 0));
        edge.AddComponent<CircleCollider2D>();
        Cast(KeyCode.E, 4, 2);
        Assert.Equal(1, world.crate.GetComponent<Rigidbody2D>().velocity.y, 4);
        Assert.Equal(0, world.crate.GetComponent<Rigidbody2D>().velocity.x, 4);
        Assert.Equal(0, edge.AddComponent<Rigidbody2D>().velocity.magnitude);
        GameObject blast = Engine.Scene.Single(o => o.name == "Explosion");
        Assert.Equal(4, At(blast).x, 4);
        world.Run(251);
        Assert.False(blast);
    }

    [Fact]
    public void TheChargeCarriesTheBossToTheClickOnLayer8WithItsColliderOn()
    {
        // The boss should be at x 0.6 after 10 frames, and at the click's x of 1 after 110, with
        // the layer and collider undone.
        Cast(KeyCode.Space, 1, 5);
        Assert.Equal(8, world.boss.layer);
        Assert.True(world.boss.GetComponent<CircleCollider2D>().enabled);
        world.Run(9);
        Assert.Equal(0.6f, At(world.boss).x, 4);
        world.Run(100);
        Assert.Equal(1, At(world.boss).x, 4);
        Assert.Equal(0, world.boss.layer);
        Assert.False(world.boss.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void ASkillsCollisionLowersTheHealthBarDeepUnderWhatItHitsAndPassesOverTheRest()
    {
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter log = new System.IO.StringWriter();
        // Callbacks print what they throw instead of throwing, so the captured console is how an
        // exception shows up.
        System.Console.SetOut(log);
        // The post lies between the ball's start at x -2 and the dummy at x -4. Only the bar two
        // levels under the dummy should lose the fireball's 10.
        World.Make("Post", new Vector3(-3, 5, 0)).AddComponent<CircleCollider2D>();
        GameObject dummy = World.Make("Dummy", new Vector3(-4, 5, 0));
        dummy.AddComponent<CircleCollider2D>();
        Transform body = World.Make("Body", At(dummy), parent: dummy.transform).transform;
        Slider bar = World.Make("HealthBar", At(dummy), parent: body).AddComponent<Slider>();
        bar.maxValue = 100;
        bar.value = 100;
        Cast(KeyCode.Q, -4, 5);
        world.Run(10);
        System.Console.SetOut(console);
        Assert.Equal(90, bar.value);
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void ParticleHitsCountAtMostOncePerFifthOfASecond()
    {
        // The first frame runs Awake and Start. The three archer hits within 0.1 s should count
        // once for the charge's 15; a hit 0.22 s after the first counts again.
        world.Run(1);
        world.boss.SendMessage("OnParticleCollision", world.crate);
        world.boss.SendMessage("OnParticleCollision", world.archer);
        world.boss.SendMessage("OnParticleCollision", world.archer);
        world.Run(5);
        world.boss.SendMessage("OnParticleCollision", world.archer);
        Assert.Equal(85, world.archerBar.value);
        world.Run(6);
        world.boss.SendMessage("OnParticleCollision", world.archer);
        Assert.Equal(70, world.archerBar.value);
    }

    [Fact]
    public void ShootFireBallPushesAMovingCopy()
    {
        GameObject katon = World.Make("Katon", new Vector3(0, -3, 0));
        katon.AddComponent<Rigidbody2D>();
        katon.AddComponent<KatonGoukakyuuNoJutsu>();
        world.Run(1);
        katon.GetComponent<KatonGoukakyuuNoJutsu>().ShootFireBall();
        world.Run(1);
        // The copy keeps the name Katon and joins the end of the object list, so Last finds it.
        // Its velocity should be 3 × 0.02 = 0.06 on each axis.
        GameObject copy = Engine.Scene.Last(o => o.name == "Katon");
        Assert.NotSame(katon, copy);
        Assert.Equal(3 * World.DeltaTime, copy.GetComponent<Rigidbody2D>().velocity.x, 5);
        Assert.Equal(3 * World.DeltaTime, copy.GetComponent<Rigidbody2D>().velocity.y, 5);
    }
}

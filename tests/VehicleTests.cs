/*
 * Exercises the vehicles and machines level by level. Each test loads a level, feeds axes,
 * presses, clicks and "enter" or "hit" commands, then reads transforms, inputs and fields directly
 * from the controller scripts. Held is the shared limit check: it drives an axis long enough to
 * reach a stop, then confirms the part has not moved a second later. Signed maps Euler angles from
 * 0 to 360 onto -180 to 180 so that negative turns compare directly. Each test ends by asserting
 * that Host counted no errors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Car = RCC_CarControllerV3;

/// <summary>The game-over trigger, driving, vehicle controls, crane hooks, car-part slots, the pick check, and the limits and checks they rest on.</summary>
public class VehicleTests
{
    static GameManager gm { get { return GameManager.instance; } }
    /// <summary>
    /// Returns the object of type T that Unity finds, used where the loaded level has one such
    /// controller.
    /// </summary>
    static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    /// <summary>
    /// Example: 350 becomes -10, while 180 and below are unchanged.
    /// </summary>
    static float Signed(float a) { return a > 180 ? a - 360 : a; }
    /// <summary>
    /// Returns, in order, the ad "shown" lines logged after index from.
    /// </summary>
    static string[] Shown(int from) { return Host.Log.Skip(from).Where(l => l.Contains(" shown")).ToArray(); }
    /// <summary>
    /// Parent name shows whether a load hangs on a hook or is back in its holder.
    /// </summary>
    static string Parent(string name) { return Game.Find(name).transform.parent.name; }

    /// <summary>Holds the axis until its part reaches a limit, checks the part then stays put, and returns where it stopped.</summary>
    static float Held(string axis, float value, Func<float> read)
    {
        // Twelve seconds of holding is expected to reach the stop. The axis is still held during
        // the extra second, so an unchanged reading proves the limit holds, and only then is it
        // released.
        Game.Run("axis " + axis + " " + value, "wait 12");
        float reached = read();
        Game.Run("wait 1", "axis " + axis + " 0");
        Assert.Equal(reached, read());
        return reached;
    }

    [Fact]
    public void OnlyThePlayerEnteringTheCliffEndsTheGameAndALaterCompletionShowsNothing()
    {
        Game.Level(1);
        // With its tag changed away from Player, the truck entering the cliff does not end the
        // game. After the tag is restored, the same entry does.
        Game.Find("L1.Truck").tag = "Untagged";
        Game.Run("enter L1.Cliff L1.Truck", "wait 0.2");
        Assert.False(gm.pnGameOver.activeSelf);
        Game.Find("L1.Truck").tag = "Player";
        int from = Host.Log.Count;
        Game.Run("enter L1.Cliff L1.Truck", "wait 0.2");
        Assert.True(gm.pnGameOver.activeSelf);
        Assert.True(Game.Logged("Analytics: Level:1 Failed=0"));
        // Game over shows exactly one interstitial.
        Assert.Equal(new[] { "AdMob interstitial shown: interstitial-unit" }, Shown(from));
        from = Host.Log.Count;
        // A completion after game over shows neither a panel nor a further ad.
        gm.LevelComplete();
        Game.Run("wait 0.5");
        Assert.False(gm.pnLevelComplete.activeSelf);
        Assert.Empty(Shown(from));
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void AxesDriveThePlayersCarAndANewlySpawnedPlayerCarIsPickedUp()
    {
        Game.Level(1);
        // Vertical 1 gives gas 1 and brake 0, and Horizontal -0.5 gives steer -0.5. Handbrake 1
        // sets both the handbrake input and the boost input to 1.
        Game.Run("wait 5", "axis Vertical 1", "axis Horizontal -0.5", "axis Handbrake 1", "wait 0.1");
        Car truck = Game.Get<Car>("L1.Truck");
        Assert.Equal(new[] { 1, 0, -0.5f, 1, 1 }, new[] { truck.gasInput, truck.brakeInput, truck.steerInput, truck.handbrakeInput, truck.boostInput });
        // A car added at run time is picked up within 0.1 s and immediately receives the axes
        // still held.
        Car spawned = new GameObject("Spawned").AddComponent<Car>();
        Game.Run("wait 0.1");
        Assert.Contains(spawned, CarControls.instance.carControllers);
        Assert.Equal(new[] { 1, -0.5f }, new[] { spawned.gasInput, spawned.steerInput });
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void BulldozerAxesTiltArmAndHand()
    {
        Game.Level(2);
        BullDozerControls d = One<BullDozerControls>();
        Game.Run("wait 5", "axis BulldozerArm 1", "axis BulldozerHand 1", "wait 0.2");
        // In 0.2 s the arm turns ten steps of value.x in the negative direction and the hand ten
        // steps in the positive one, so each axis adds one fixed step per tick.
        Assert.Equal(-10 * d.value.x, Signed(d.arm.localEulerAngles.x), 3);
        Assert.Equal(10 * d.value.x, Signed(d.hand.localEulerAngles.x), 3);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void TowerCraneAxesTurnTheBodyRunTheTrolleyAndPayOutRope()
    {
        Game.Level(5);
        MobileCran c = One<MobileCran>();
        Game.Run("wait 5", "axis CraneBody 1", "axis CraneTrolley 1", "axis CraneRope 1", "wait 0.2");
        // Over ten steps the body yaws 0.4 degrees each and the rod's y scale grows 0.04 each from
        // 1, giving 4 degrees and 1.4. The rope extends for 0.2 s at RopeExtensionSpeed.
        Assert.Equal(10 * 0.4f, Signed(c.body.localEulerAngles.y), 3);
        Assert.Equal(1 + 10 * 0.04f, c.cranRod.transform.localScale.y, 3);
        Assert.Equal(0.2f * c.RopeExtensionSpeed, c.Rope.m_fCurrentExtension, 3);
        Assert.Equal(0, Host.Errors);
        Game.Level(5);
        c = One<MobileCran>();
        // A rope deactivated early in the level is active again after 5 more seconds.
        c.rope.SetActive(false);
        Game.Run("wait 0.1");
        Assert.False(c.rope.activeSelf);
        Game.Run("wait 5");
        Assert.True(c.rope.activeSelf);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void MobileCraneAxesTurnPitchExtendAndPayOut()
    {
        Game.Level(13);
        MobileCrane c = Game.Get<MobileCrane>("L13.Crane1");
        Game.Run("wait 7", "axis L13.CraneBody 1", "axis L13.CraneBoom 1", "axis L13.CraneArm 1", "axis L13.CraneRope 1", "wait 0.2");
        // Ten steps per axis: the body yaws by speedY.y, lBow pitches by speedX.x, and arm2 moves
        // toward negative z by armspeed.z, while the rope extends for 0.2 s.
        Assert.Equal(10 * c.speedY.y, Signed(c.body.localEulerAngles.y), 3);
        Assert.Equal(10 * c.speedX.x, Signed(c.lBow.localEulerAngles.x), 3);
        Assert.Equal(-10 * c.armspeed.z, c.arm2.localPosition.z, 3);
        Assert.Equal(0.2f * c.RopeExtensionSpeed, c.Rope.m_fCurrentExtension, 3);
        Game.Run("axis L13.CraneRope -1", "wait 0.1");
        // Reversing the rope for 0.1 s removes 0.1 × RopeShortenSpeed, so shortening uses its own
        // speed. Example: if extension is 2 and shortening is 3 per second, 0.4 becomes 0.1.
        Assert.Equal(0.2f * c.RopeExtensionSpeed - 0.1f * c.RopeShortenSpeed, c.Rope.m_fCurrentExtension, 3);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void PalletJackButtonAndAxisMoveTheFork()
    {
        Game.Level(6);
        PalletJack jack = One<PalletJack>();
        Transform fork = Game.Find("L6.Fork").transform;
        Game.Run("wait 5", "press L6.Up", "wait 0.5", "release L6.Up", "wait 0.5");
        // Holding Up for 0.5 s lifts the fork by 0.5 × moveSpeed, and releasing stops it.
        // PalletHand -1 for 0.2 s then lowers it to 0.3 × moveSpeed.
        Assert.Equal(0.5f * jack.moveSpeed, fork.localPosition.y, 3);
        Game.Run("axis PalletHand -1", "wait 0.2");
        Assert.Equal(0.3f * jack.moveSpeed, fork.localPosition.y, 3);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void RobotArmAxesMoveTheHandOnThreeAxes()
    {
        Game.Level(9);
        RobotArmControl arm = One<RobotArmControl>();
        Vector3 start = arm.hand.localPosition;
        Game.Run("wait 5", "axis L9.ArmUpDown 1", "axis L9.ArmLeftRight -1", "axis L9.ArmForwardBack 1", "wait 0.1");
        // After 0.1 s, all three components of the hand position have grown by 5 × speed,
        // including the one driven by ArmLeftRight -1.
        Assert.True(Vector3.Distance(start + Vector3.one * 5 * arm.speed, arm.hand.localPosition) < 0.001f);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ShipGasPushesWithParticlesAndSoundThatFadesAndStopsOnRelease()
    {
        Game.Level(3);
        SpaceShipControls ship = One<SpaceShipControls>();
        AudioSource sound = ship.GetComponent<AudioSource>();
        float z = ship.transform.position.z;
        Game.Run("axis Vertical 1", "wait 0.2");
        // Gas pushes the ship toward +z through its rigidbody, starts the particle emission and
        // plays the sound.
        Assert.True(ship.rb.velocity.z > 0 && ship.transform.position.z > z);
        Assert.True(ship.particles[0].emission.enabled && sound.isPlaying);
        Game.Run("axis Vertical 0", "wait 0.5");
        // On release the emission stops at once, while the sound fades to about half volume in 0.5
        // s and stops by 1.1 s.
        Assert.False(ship.particles[0].emission.enabled);
        Assert.InRange(sound.volume, 0.4f, 0.6f);
        Assert.True(sound.isPlaying);
        Game.Run("wait 0.6");
        Assert.False(sound.isPlaying);
        Game.Run("axis Vertical 1", "wait 0.2", "click Pause");
        // While paused, the rigidbody keeps exactly the velocity it had when Pause was clicked.
        Vector3 velocity = ship.rb.velocity;
        Game.Run("wait 1");
        Assert.Equal(velocity, ship.rb.velocity);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void RollerEasesTowardItsGuideAndWheelsTurnEachFrame()
    {
        Game.Level(5);
        Transform drum = Game.Find("L5.Drum").transform, guide = Game.Find("L5.Roller.Guide").transform;
        float before = Signed(drum.eulerAngles.y);
        Game.Run("wait 0.2");
        // After 0.2 s the drum's yaw has moved at least a degree toward the guide's yaw without
        // getting within a degree of it. After 3.2 s it lies between the guide and a third of its
        // start, so it eases rather than snaps.
        Assert.InRange(Signed(drum.eulerAngles.y), Signed(guide.eulerAngles.y) + 1, before - 1);
        Game.Run("wait 3");
        Assert.InRange(Signed(drum.eulerAngles.y), Signed(guide.eulerAngles.y), before / 3);
        Game.Level(1);
        Transform wheel = Game.Find("L1.Truck.Wheel1").transform;
        Quaternion start = wheel.localRotation;
        Game.Run("wait 0.02");
        // One 0.02 s step turns the wheel by turnSpeed about local x. This is measured from the
        // rotation relative to the start.
        Assert.Equal(One<WheelMover>().turnSpeed, (Quaternion.Inverse(start) * wheel.localRotation).eulerAngles.x, 2);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void HookPicksItsTagAndDropGivesTheLoadBackWithItsMassAndTag()
    {
        Game.Level(8);
        AttachOnCollision_QR2 hook = Game.Get<AttachOnCollision_QR2>("L8.Hook");
        GameObject glass = Game.Find("L8.Glass"), drop = Game.Find("L8.Drop");
        Rigidbody end = Game.Get<Rigidbody>("L8.RopeEnd");
        // The masses are recorded before the pick so the hand-over can be checked in both
        // directions.
        float endMass = end.mass, mass = glass.GetComponent<Rigidbody>().mass;
        int attached = 0;
        hook._OnAttach.AddListener(() => attached++);
        // On pick, the glass takes the hook's newtag, moves under the hook and loses its
        // rigidbody, and the rope end takes the glass mass. The drop button appears and _OnAttach
        // fires once.
        Game.Run("wait 5", "enter L8.Hook L8.Glass");
        Assert.Equal(hook.newtag, glass.tag);
        Assert.Equal("L8.Hook", Parent("L8.Glass"));
        Assert.Null(glass.GetComponent<Rigidbody>());
        Assert.Equal(mass, end.mass);
        Assert.True(drop.activeSelf && attached == 1);
        // Drop puts the glass under L8.Glasses with a new rigidbody of its old mass. It also
        // restores the rope end's mass and hides the button.
        Game.Run("click L8.Drop");
        Assert.Equal("L8.Glasses", Parent("L8.Glass"));
        Assert.Equal(mass, glass.GetComponent<Rigidbody>().mass);
        Assert.Equal(endMass, end.mass);
        Assert.False(drop.activeSelf);
        // The tag stays newtag for at least 0.2 s after the drop and is back to tagToAttach by 0.3
        // s. This window is what blocks an immediate re-pick.
        Game.Run("wait 0.2");
        Assert.Equal(hook.newtag, glass.tag);
        Game.Run("wait 0.1");
        Assert.Equal(hook.tagToAttach, glass.tag);
        Assert.Equal(0, Host.Errors);
        Game.Level(8);
        // With ropend cleared, pick and drop still run without errors, and the glass gets its mass
        // back.
        Game.Get<AttachOnCollision_QR2>("L8.Hook").ropend = null;
        Game.Run("wait 5", "enter L8.Hook L8.Glass", "click L8.Drop");
        Assert.Equal(mass, Game.Get<Rigidbody>("L8.Glass").mass);
        Assert.False(Game.Find("L8.Drop").activeSelf);
        Assert.Equal(0, Host.Errors);
    }

    /// <summary>
    /// Each part is first taken by the arm hook. Entering its slot moves it to the parts rack and
    /// hides the arm's drop button, and within 0.5 s it sits on the slot. For Bonet, Engine and
    /// Tyre the slot stays active with its renderer off. For Door and Seat the slot object is
    /// deactivated with its renderer still on.
    /// </summary>
    [Theory]
    [InlineData("Bonet", true)]
    [InlineData("Door", false)]
    [InlineData("Engine", true)]
    [InlineData("Seat", false)]
    [InlineData("Tyre", true)]
    public void APartEnteringItsSlotIsReleasedAndEasedIntoIt(string part, bool rendererOnly)
    {
        Game.Level(9);
        GameObject piece = Game.Find("L9." + part), slot = Game.Find("L9." + part + "Slot");
        Game.Run("wait 5", "enter L9.ArmHook L9." + part);
        Assert.Equal("L9.ArmHook", Parent(piece.name));
        Game.Run("enter " + slot.name + " " + piece.name);
        Assert.Equal("L9.PartsRack", Parent(piece.name));
        Assert.False(Game.Find("L9.ArmHook.Drop").activeSelf);
        Game.Run("wait 0.5");
        Assert.True(Vector3.Distance(slot.transform.position, piece.transform.position) < 0.01f);
        Assert.Equal(rendererOnly, slot.activeSelf);
        Assert.Equal(!rendererOnly, slot.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ALoaderHitIsMissionDoneAnythingElseMissionFailed()
    {
        Game.Level(2);
        // A hit from an excavator logs Mission Done, and a hit from the bulldozer counts as
        // anything else and logs Mission Failed.
        Game.Run("hit L2.Truck L2.Excavator1");
        Assert.Equal("Mission Done", Host.Log.Last());
        Game.Run("hit L2.Truck L2.Bulldozer");
        Assert.Equal("Mission Failed", Host.Log.Last());
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void BulldozerArmAndHandStopAtTheirLimits()
    {
        Game.Level(2);
        BullDozerControls d = One<BullDozerControls>();
        Func<float> arm = () => Signed(d.arm.localEulerAngles.x), hand = () => Signed(d.hand.localEulerAngles.x);
        float step = d.value.x;
        // Axis 1 drives the arm down to minArm and -1 drives it up to maxArm, while the hand's
        // signs run the other way. Each limit may be passed by at most one step.
        Assert.InRange(Held("BulldozerArm", 1, arm), d.minArm - step, d.minArm);
        Assert.InRange(Held("BulldozerArm", -1, arm), d.maxArm, d.maxArm + step);
        Assert.InRange(Held("BulldozerHand", 1, hand), d.maxHand, d.maxHand + step);
        Assert.InRange(Held("BulldozerHand", -1, hand), d.minHand - step, d.minHand);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void TowerCraneYawTrolleyAndRopeStayWithinTheirLimits()
    {
        Game.Level(5);
        MobileCran c = One<MobileCran>();
        Func<float> yaw = () => Signed(c.body.localEulerAngles.y), rod = () => c.cranRod.transform.localScale.y, rope = () => c.Rope.m_fCurrentExtension;
        // Yaw and rod limits allow one step of overshoot (0.4 degrees and 0.04 scale, plus 0.001
        // for float error). The rope, by contrast, stops exactly at ExtensibleLength.
        Assert.InRange(Held("CraneBody", 1, yaw), c.maxBody, c.maxBody + 0.401f);
        Assert.InRange(Held("CraneBody", -1, yaw), c.minBody - 0.401f, c.minBody);
        Assert.InRange(Held("CraneTrolley", 1, rod), c.maxrod, c.maxrod + 0.041f);
        Assert.InRange(Held("CraneTrolley", -1, rod), c.minrod - 0.041f, c.minrod);
        Assert.Equal(c.Rope.ExtensibleLength, Held("CraneRope", 1, rope));
        // Half a second of shortening from full length removes 0.5 × RopeShortenSpeed.
        Game.Run("axis CraneRope -1", "wait 0.5");
        Assert.Equal(c.Rope.ExtensibleLength - 0.5f * c.RopeShortenSpeed, rope(), 3);
        // Fifteen more seconds of shortening bottoms the rope at 0. Half a second of extending
        // then gives exactly 0.5 × RopeExtensionSpeed, so the rope never goes negative.
        Game.Run("wait 15", "axis CraneRope 1", "wait 0.5");
        Assert.Equal(0.5f * c.RopeExtensionSpeed, rope(), 3);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void MobileCraneTelescopesArm2ThenArm3OutArm3ThenArm2InAndIdlesWithoutControl()
    {
        Game.Level(13);
        MobileCrane c = Game.Get<MobileCrane>("L13.Crane1");
        float step = c.armspeed.z;
        Game.Run("wait 7", "axis L13.CraneArm 1", "wait 1");
        // Extending moves arm2 first: 50 steps in 1 s put it at -50 × step, while arm3 stays at 0.
        Assert.Equal(-50 * step, c.arm2.localPosition.z, 3);
        Assert.Equal(0, c.arm3.localPosition.z);
        // Held further, arm3 also extends. Both arms end within one step of maxArmEx.
        Assert.InRange(Held("L13.CraneArm", 1, () => c.arm3.localPosition.z), c.maxArmEx - step, c.maxArmEx);
        float arm2 = c.arm2.localPosition.z, arm3 = c.arm3.localPosition.z;
        Assert.InRange(arm2, c.maxArmEx - step, c.maxArmEx);
        // Retracting moves arm3 first, 50 steps in 1 s, while arm2 stays put. Held longer, arm2
        // and then arm3 finish within one step of minArmEx.
        Game.Run("axis L13.CraneArm -1", "wait 1");
        Assert.Equal(arm3 + 50 * step, c.arm3.localPosition.z, 3);
        Assert.Equal(arm2, c.arm2.localPosition.z);
        Assert.InRange(Held("L13.CraneArm", -1, () => c.arm2.localPosition.z), c.minArmEx, c.minArmEx + step);
        Assert.InRange(c.arm3.localPosition.z, c.minArmEx, c.minArmEx + step);
        // With control false, none of the four axes changes the body, lBow, arm2 or the rope. All
        // of them are compared together as one string.
        c.control = false;
        Func<string> state = () => c.body.localEulerAngles + " " + c.lBow.localEulerAngles + " " + c.arm2.localPosition + " " + c.Rope.m_fCurrentExtension;
        string before = state();
        Game.Run("axis L13.CraneBody 1", "axis L13.CraneBoom 1", "axis L13.CraneArm 1", "axis L13.CraneRope 1", "wait 0.5");
        Assert.Equal(before, state());
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void PalletJackStopsAtItsAxisAndButtonLimitsAndAButtonAtItsLimitBlocksTheAxis()
    {
        Game.Level(6);
        PalletJack jack = One<PalletJack>();
        Func<float> y = () => jack.lifter.transform.localPosition.y;
        // The tolerance is one fixed step of lift at moveSpeed, plus 0.001 for float error.
        float step = jack.moveSpeed * Time.fixedDeltaTime + 0.001f;
        Game.Run("wait 5");
        Assert.InRange(Held("PalletHand", 1, y), jack.maxHand, jack.maxHand + step);
        Assert.InRange(Held("PalletHand", -1, y), jack.minHand - step, jack.minHand);
        // Holding Up stops near 2.2, and Down stops near -0.2, which are the button limits. While
        // Up is still held at its limit, PalletHand -1 does not lower the lifter.
        Game.Run("press L6.Up", "wait 3");
        float top = y();
        Assert.InRange(top, 2.2f, 2.2f + step);
        Game.Run("axis PalletHand -1", "wait 1", "release L6.Up", "axis PalletHand 0");
        Assert.Equal(top, y());
        Game.Run("press L6.Down", "wait 3");
        Assert.InRange(y(), -0.2f - step, -0.2f);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void RobotArmHandNeverReachesRadiusFromItsPoint()
    {
        Game.Level(9);
        RobotArmControl a = One<RobotArmControl>();
        // Held up and forward, the hand comes to rest, as the unchanged position a second later
        // shows. It ends just inside radius from point, no closer than radius minus two steps,
        // with x below Front and y below Up.
        Game.Run("axis L9.ArmUpDown 1", "axis L9.ArmForwardBack 1", "wait 3");
        Vector3 hand = a.hand.localPosition;
        Game.Run("wait 1");
        Assert.Equal(hand, a.hand.localPosition);
        Assert.InRange(Vector3.Distance(hand, a.point.localPosition), a.radius - 2 * a.speed, a.radius - 0.001f);
        Assert.True(hand.x < a.Front && hand.y < a.Up);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void PartialAxisValuesMoveNoneOfTheWholeStepControls()
    {
        Game.Level(2);
        BullDozerControls d = One<BullDozerControls>();
        // Partial values such as 0.5 and -0.9 move none of these controls, so the arm and hand
        // angles stay at zero.
        Game.Run("axis BulldozerArm 0.5", "axis BulldozerHand -0.9", "wait 1");
        Assert.Equal(Vector3.zero, d.arm.localEulerAngles + d.hand.localEulerAngles);
        Game.Level(5);
        MobileCran c = One<MobileCran>();
        Game.Run("axis CraneBody 0.5", "axis CraneTrolley -0.9", "axis CraneRope 0.5", "wait 1");
        // The tower crane keeps yaw 0, rod scale 1 and rope extension 0.
        Assert.Equal(new Vector3(0, 1, 0), new Vector3(c.body.localEulerAngles.y, c.cranRod.transform.localScale.y, c.Rope.m_fCurrentExtension));
        Game.Level(6);
        Game.Run("axis PalletHand 0.5", "wait 1");
        Assert.Equal(0, Game.Find("L6.Fork").transform.localPosition.y);
        Game.Level(9);
        RobotArmControl a = One<RobotArmControl>();
        Vector3 hand = a.hand.localPosition;
        Game.Run("axis L9.ArmUpDown 0.5", "axis L9.ArmLeftRight -0.5", "axis L9.ArmForwardBack 0.9", "wait 1");
        Assert.Equal(hand, a.hand.localPosition);
        Game.Level(13);
        MobileCrane m = Game.Get<MobileCrane>("L13.Crane1");
        Game.Run("wait 7", "axis L13.CraneBody 0.5", "axis L13.CraneBoom 0.5", "axis L13.CraneArm 0.5", "axis L13.CraneRope 0.5", "wait 1");
        // The mobile crane is checked after its longer start wait, with all four axes at 0.5.
        Assert.Equal(Vector3.zero, m.body.localEulerAngles + m.lBow.localEulerAngles + m.arm2.localPosition + Vector3.one * m.Rope.m_fCurrentExtension);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void NegativeGasBrakesAndACarThatCannotBeControlledKeepsItsInputs()
    {
        Game.Level(13);
        Car crane = Game.Get<Car>("L13.Crane1"), truck = Game.Get<Car>("L13.Truck");
        Game.Run("wait 7", "axis Vertical -0.6", "axis Horizontal 0.5", "wait 0.1");
        // Gas of -0.6 also sets brake to 0.6, and steer follows Horizontal. The truck is listed
        // but keeps zero inputs because it cannot be controlled here.
        Assert.Equal(new[] { -0.6f, 0.6f, 0.5f }, new[] { crane.gasInput, crane.brakeInput, crane.steerInput });
        Assert.Contains(truck, CarControls.instance.carControllers);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { truck.gasInput, truck.brakeInput, truck.steerInput });
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void AnAiCarKeepsItsInputsAndItsSpawnDoesNotRefreshTheVehicles()
    {
        Game.Level(2);
        Car ai = Game.Get<Car>("L2.Excavator1");
        Game.Run("wait 5");
        // The AI excavator keeps the gas value set on it, while the player's bulldozer takes
        // Vertical 1.
        ai.gasInput = 0.3f;
        Game.Run("axis Vertical 1", "wait 0.1");
        Assert.Contains(ai, CarControls.instance.carControllers);
        Assert.Equal(new[] { 0.3f, 1 }, new[] { ai.gasInput, Game.Get<Car>("L2.Bulldozer").gasInput });
        // A spawned car flagged as AI is not added to carControllers.
        Car spawned = new GameObject("SpawnedAI").AddComponent<Car>();
        spawned.AIController = true;
        Game.Run("wait 0.1");
        Assert.DoesNotContain(spawned, CarControls.instance.carControllers);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void ADroppedLoadIsNotPickedUntilItsTagReturnsAndOneHookHoldsAtATime()
    {
        Game.Level(8);
        // Entering the hook right after a drop leaves the glass under L8.Glasses. After 0.3 s,
        // with its tag back, it can be picked again.
        Game.Run("wait 5", "enter L8.Hook L8.Glass", "click L8.Drop", "enter L8.Hook L8.Glass");
        Assert.Equal("L8.Glasses", Parent("L8.Glass"));
        Game.Run("wait 0.3", "enter L8.Hook L8.Glass");
        Assert.Equal("L8.Hook", Parent("L8.Glass"));
        Game.Level(9);
        // While the main hook holds Load1, the arm hook cannot take the bonet, which stays on the
        // parts rack.
        Game.Run("wait 5", "enter L9.Hook L9.Load1", "enter L9.ArmHook L9.Bonet");
        Assert.Equal("L9.PartsRack", Parent("L9.Bonet"));
        // Once the main hook drops its load, the arm picks and drops the bonet. Its tag is
        // Untagged 0.3 s later, so entering the arm hook again leaves it on the rack.
        Game.Run("click L9.Hook.Drop", "enter L9.ArmHook L9.Bonet", "click L9.ArmHook.Drop", "wait 0.3");
        Assert.Equal("Untagged", Game.Find("L9.Bonet").tag);
        Game.Run("enter L9.ArmHook L9.Bonet");
        Assert.Equal("L9.PartsRack", Parent("L9.Bonet"));
        Assert.Equal(0, Host.Errors);
    }
}

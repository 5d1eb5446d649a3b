/*
 * Builds the objects of levels 1 to 8 under a given root, each level's controller filled with
 * objects made by Build. The shared helpers used by all fifteen levels live here: Controls makes
 * an inactive controls object and adds it to Scenes.Controls; Controller makes the "<p>.Level"
 * object; Vehicle makes the Player car with a Rigidbody. Crane builds a tower crane whose hook
 * drops through a button in the controls, and Loads lines up Pickable loads with their parts.
 * Names follow the "L<N>." scheme so typed commands can reach the objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Levels 1 to 8 of GamePlay, each under its root L&lt;N&gt;.</summary>
public static partial class Levels
{
    /// <summary>A level's controls object: inactive until its LateStart, turned off by GameManager at completion.</summary>
    static GameObject Controls(string p, Transform root)
    {
        // The object is inactive from creation, so any buttons built into it are hidden until
        // something activates it.
        GameObject controls = Build.Inactive(p + ".Controls", root);
        Scenes.Controls.Add(controls);
        return controls;
    }

    static T Controller<T>(string p, Transform root) where T : Component
    {
        // The controller gets its own empty object, "<p>.Level", at the root's origin.
        return Build.Obj(p + ".Level", root).AddComponent<T>();
    }

    /// <summary>The player's vehicle: tagged Player, with a body and the car controller that CarControls drives.</summary>
    static RCC_CarControllerV3 Vehicle(string name, Transform parent, float x, float y, float z)
    {
        // Unlike Car in the other half, this always tags the body Player and adds a Rigidbody.
        GameObject g = Build.Body(name, parent, "Player", x, y, z);
        g.AddComponent<Rigidbody>();
        return g.AddComponent<RCC_CarControllerV3>();
    }

    /// <summary>A tower crane (MobileCran: body yaw, trolley rod, rope) whose rope end carries the hook, with its Drop button among the controls;
    /// oldtag false keeps loads placed by a drop area from becoming pickable again.</summary>
    static AttachOnCollision_QR2 Crane(string p, Transform root, GameObject controls, bool oldtag)
    {
        GameObject crane = Build.Obj(p + ".Crane", root);
        // The crane body stands 20 units up, and the trolley rod is turned 90° about x. The
        // trolley end is 8 along the rod's local y, which puts it out horizontally.
        Transform body = Build.Obj(p + ".CraneBody", crane.transform, 0, 20).transform;
        GameObject rod = Build.Obj(p + ".Trolley", body);
        rod.transform.localEulerAngles = new Vector3(90, 0, 0);
        // The rope hangs from the crane root, not from the trolley.
        GameObject rope = Build.Obj(p + ".Rope", crane.transform);
        MobileCran cran = crane.AddComponent<MobileCran>();
        cran.body = body;
        cran.cranRod = rod;
        cran.rope = rope;
        cran.controls = controls;
        cran.position = Build.Obj(p + ".TrolleyEnd", rod.transform, 0, 8).transform;
        cran.minBody = -90;
        cran.maxBody = 90;
        cran.minrod = 0.5f;
        cran.maxrod = 2;
        // These axis names carry no level prefix, so the L5, L7 and L8 cranes all read the same
        // three axes.
        cran.bodycontroll = "CraneBody";
        cran.RopeTrollycontroll = "CraneTrolley";
        cran.ropecontroll = "CraneRope";
        cran.Rope = rope.AddComponent<UltimateRope>();
        cran.Rope.ExtensibleLength = 15;
        // The rope pays out at 4 and reels in at 1, up to an extensible length of 15.
        cran.RopeExtensionSpeed = 4;
        cran.RopeShortenSpeed = 1;
        // The rope end sits 6 below the rope with a mass of 10, and the hook trigger is 1 below
        // that.
        GameObject end = Build.Obj(p + ".RopeEnd", rope.transform, 0, -6);
        end.AddComponent<Rigidbody>().mass = 10;
        AttachOnCollision_QR2 hook = Build.Trigger(p + ".Hook", end.transform, 0, -1).AddComponent<AttachOnCollision_QR2>();
        hook.tagToAttach = "Pickable";
        hook.newtag = "Picked";
        hook.oldtag = oldtag;
        hook.ropend = end;
        hook.btnDrop = Build.Button(p + ".Drop", controls.transform, () => { });
        hook.btnDrop.SetActive(false);
        return hook;
    }

    /// <summary>Loads for a hook: Pickable bodies under one parent, each with a few parts.</summary>
    static Transform[] Loads(string p, Transform root, int count, int parts, float x, float z)
    {
        Transform parent = Build.Obj(p + ".Loads", root, x, 0, z).transform;
        Transform[] loads = new Transform[count];
        // Loads are spaced 4 apart along z under a parent at (x, 0, z). For L7, with x -10 and z
        // 6, they land at world z 6, 10 and 14, matching the spots built at 6 + 4i.
        for (int i = 0; i < count; i++)
        {
            GameObject load = Build.Body(p + ".Load" + (i + 1), parent, "Pickable", 0, 0, 4 * i);
            // Each load gets a mass of 50. With parts 0, Points returns an empty array and no part
            // objects are made.
            load.AddComponent<Rigidbody>().mass = 50;
            Build.Points(p + ".Load" + (i + 1) + ".Part", load.transform, parts, 0, 0.5f);
            loads[i] = load.transform;
        }
        return loads;
    }

    // Level 1: drive the truck to the site; it parks at the stop and the convoy leaves.
    public static void L1(Transform root)
    {
        Level1 level = Controller<Level1>("L1", root);
        level.Missions = new[] { "Drive the truck to the construction site." };
        level.progressbar = Scenes.Progress;
        level.Controls = Controls("L1", root);
        level.self = Vehicle("L1.Truck", root, 0, 0, -100).transform;
        // i % 2 picks the side and i < 2 picks front or back: Wheel1 (-1, 0.5, 1.5), Wheel2 (1,
        // 0.5, 1.5), Wheel3 (-1, 0.5, -1.5), Wheel4 (1, 0.5, -1.5).
        for (int i = 0; i < 4; i++)
            Build.Obj("L1.Truck.Wheel" + (i + 1), level.self, i % 2 == 0 ? -1 : 1, 0.5f, i < 2 ? 1.5f : -1.5f).AddComponent<WheelMover>().X = true;
        level.dest = Build.Obj("L1.Site", root).transform;
        level.stop = Build.Obj("L1.Stop", root, 6, 0, 4).transform;
        level.stop.localEulerAngles = new Vector3(0, 90, 0);
        level.Vehicles = new Transform[3];
        for (int i = 0; i < 3; i++)
            level.Vehicles[i] = Build.Obj("L1.Convoy" + (i + 1), root, 12, 0, 10 + 8 * i).transform;
        // Touching the cliff trigger, 20 to the side and 50 back, triggers OnTriggerGameOver.
        Build.Trigger("L1.Cliff", root, -20, 0, -50).AddComponent<OnTriggerGameOver>();
    }

    // Level 2: the bulldozer dumps into the drop area (90 dumps); Fire1 spins the earth.
    public static void L2(Transform root)
    {
        Level_2.Level2 level = Controller<Level_2.Level2>("L2", root);
        level.Missions = new[] { "Push the earth into the pit with the bulldozer." };
        level.Controls = Controls("L2", root);
        level.earth = Build.Obj("L2.Earth", root, 0, 0, 20).AddComponent<Rigidbody>();
        level.ExcavatorsAI = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // The two excavators stand at x -8 and 8, tagged Loader and AI-driven.
            level.ExcavatorsAI[i] = Build.Body("L2.Excavator" + (i + 1), root, "Loader", -8 + 16 * i, 0, 20);
            level.ExcavatorsAI[i].AddComponent<RCC_CarControllerV3>().AIController = true;
        }
        RCC_CarControllerV3 dozer = Vehicle("L2.Bulldozer", root, 0, 0, -10);
        BullDozerControls arms = dozer.gameObject.AddComponent<BullDozerControls>();
        arms.arm = Build.Obj("L2.Arm", dozer.transform, 0, 1, 2).transform;
        arms.hand = Build.Obj("L2.Hand", arms.arm, 0, 0, 2).transform;
        Build.Obj("L2.Blade", arms.hand, 0, -1, 0.5f);
        // The arm turns within ±20 and the hand within ±30.
        arms.minArm = -20;
        arms.maxArm = 20;
        arms.minHand = -30;
        arms.maxHand = 30;
        arms.value = new Vector3(0.5f, 0, 0);
        arms.audBody = dozer.gameObject.AddComponent<AudioSource>();
        GameObject area = Build.Trigger("L2.DropArea", root, 0, 0, 10);
        area.AddComponent<Level_2.DropArea>();
        area.AddComponent<particleStart>().part = Build.Obj("L2.Dust", area.transform).AddComponent<ParticleSystem>();
        Build.Body("L2.Truck", root, "Untagged", 10, 0, 10).AddComponent<PickObjects>();
        for (int i = 0; i < 3; i++)
            Build.Obj("L2.Point" + (i + 1), root, -4 + 4 * i, 0, 16).AddComponent<Point>();
    }

    // Level 3: the helicopter (thrust by SpaceShipControls on gas) lands its body on the pad.
    public static void L3(Transform root)
    {
        Level_3.Level3 level = Controller<Level_3.Level3>("L3", root);
        level.Missions = new[] { "Fly the helicopter to the helipad and land." };
        level.controls = Controls("L3", root);
        GameObject heli = Build.Obj("L3.Helicopter", root, 0, 30, -60);
        heli.AddComponent<ControlPanel>();
        // The body carries the "Ground" tag and the box collider; the Rigidbody is on the parent
        // helicopter.
        Transform body = Build.Body("L3.HelicopterBody", heli.transform, "Ground").transform;
        heli.AddComponent<HelicopterController>().HelicopterSound = Build.Obj("L3.Rotor", body, 0, 2).AddComponent<AudioSource>();
        heli.AddComponent<Level_3.Jetpack>();
        SpaceShipControls ship = heli.AddComponent<SpaceShipControls>();
        ship.rb = heli.AddComponent<Rigidbody>();
        heli.AddComponent<AudioSource>();
        // Thrust is read from the Vertical axis at speed 5, with a single exhaust particle system.
        ship.gas = "Vertical";
        ship.speed = 5;
        ship.particles = new[] { Build.Obj("L3.Exhaust", body, 0, 0, -3).AddComponent<ParticleSystem>() };
        Build.Trigger("L3.Pad", root, 0, 0, 40).AddComponent<Level_3.DropArea>();
    }

    // Level 4: drag camp icons "0".."4" (each shown after the one before) onto the drop area.
    public static void L4(Transform root)
    {
        Level_4.Level4 level = Controller<Level_4.Level4>("L4", root);
        level.Missions = new[] { "Drag each camp onto the site to build it." };
        level.controls = Controls("L4", root);
        level.cameracontrol = Build.Obj("L4.CameraControl", root);
        level.cameracontrol.AddComponent<com.ootii.Cameras.CameraController>();
        Build.UI("L4.DropArea", level.controls.transform).AddComponent<Level_4.DropArea>();
        level.positions = new Transform[5];
        level.camp_parts = new Transform[5];
        GameObject next = null;
        // The loop runs backward so that next still holds the slot built for camp i+1. Camp 1's
        // icon therefore reveals Slot2, and so on; camp 5's afterthis stays null. Only Slot1 (i ==
        // 0) starts active.
        for (int i = 4; i >= 0; i--)
        {
            string camp = "L4.Camp" + (i + 1);
            level.positions[i] = Build.Obj(camp, root, -20 + 10 * i, 0, 30).transform;
            Build.Points(camp + ".Spot", level.positions[i], 4);
            level.camp_parts[i] = Build.Obj(camp + ".Parts", root, -20 + 10 * i, 0, 0).transform;
            Build.Points(camp + ".Part", level.camp_parts[i], 4);
            GameObject slot = Build.UI("L4.Slot" + (i + 1), level.controls.transform, i == 0);
            // Each icon is named just by its index, "0" to "4", which is the name a drag command
            // uses.
            GameObject icon = Build.UI(i.ToString(), slot.transform);
            icon.AddComponent<Image>();
            Level_4.Draggable drag = icon.AddComponent<Level_4.Draggable>();
            drag.follower = (RectTransform)Build.UI(camp + ".Follower", slot.transform).transform;
            // Each marker sits 1.5 to the right of its camp position: camps at x -20 to 20,
            // markers at -18.5 to 21.5.
            drag.destination = Build.Inactive(camp + ".Marker", root, -18.5f + 10 * i, 3, 30);
            drag.afterthis = next;
            next = slot;
        }
    }

    // Level 5: the crane drops 2 loads (the second enabled by the first drop), the roller prints tiles; 103 Path tiles make 3 steps.
    public static void L5(Transform root)
    {
        Level_5.Level5 level = Controller<Level_5.Level5>("L5", root);
        level.Missions = new[] { "Carry the loads with the crane, then roll the path." };
        level.controls = Controls("L5", root);
        AttachOnCollision_QR2 hook = Crane("L5", root, level.controls, false);
        Transform[] loads = Loads("L5", root, 2, 0, -10, 10);
        // Only the first load starts with a working collider.
        loads[1].GetComponent<BoxCollider>().enabled = false;
        Level_5.DropArea area = Build.Trigger("L5.DropArea", root, 10, 0, 10).AddComponent<Level_5.DropArea>();
        // The two spots are at root (10, 0, 10) and (11, 0, 10), since Points adds i to x.
        area.pos = Build.Points("L5.Spot", root, 2, 10, 0, 10);
        area.rope = hook;
        // The chained assignment makes the hook and the drop area share one pick arrow and one
        // drop arrow.
        hook.arrow = area.pickarrow = Build.Obj("L5.PickArrow", root, -10, 2, 10);
        hook.drop = area.droparrow = Build.Inactive("L5.DropArrow", root, 10, 3, 10);
        RCC_CarControllerV3 car = Vehicle("L5.Roller", root, 0, 0, -20);
        RoadRoller roller = car.gameObject.AddComponent<RoadRoller>();
        roller.wheel = Build.Obj("L5.Roller.Wheel", car.transform, 0, 0.5f, -2).transform;
        roller.wheel.gameObject.AddComponent<WheelMover>().X = true;
        roller.other = Build.Obj("L5.Roller.Guide", car.transform, 0, 0, 2).transform;
        roller.roller = Build.Trigger("L5.Drum", car.transform, 0, 0.7f, 2).transform;
        // The drum trigger is yawed 30°.
        roller.roller.localEulerAngles = new Vector3(0, 30, 0);
        roller.roller.gameObject.AddComponent<level_5.Print>();
        Build.Obj("L5.DrumEnd", roller.roller, 1.5f);
        Transform path = Build.Obj("L5.Path", root, 0, 0, -16).transform;
        // The 103 tiles run along local z 0 to 102 of the path at z -16. Each is tagged Path with
        // its MeshRenderer disabled, so it starts invisible.
        for (int i = 0; i < 103; i++)
            Build.Body("L5.Tile" + (i + 1), path, "Path", 0, 0, i).AddComponent<MeshRenderer>().enabled = false;
    }

    // Level 6: the forklift's fork (Hand, PalletJack lifter) takes the pallet to the drop by the truck.
    public static void L6(Transform root)
    {
        Level_6.Level6 level = Controller<Level_6.Level6>("L6", root);
        level.Missions = new[] { "Lift the pallet and load it on the truck." };
        level.Controls = Controls("L6", root);
        level.forklifter = Vehicle("L6.Forklift", root, 0, 0, -10);
        PalletJack jack = level.forklifter.gameObject.AddComponent<PalletJack>();
        GameObject fork = Build.Trigger("L6.Fork", level.forklifter.transform, 0, 0, 2);
        jack.lifter = fork;
        jack.hand = fork.transform;
        // The fork moves between -0.2 and 2.2.
        jack.minHand = -0.2f;
        jack.maxHand = 2.2f;
        // Hold stores the down and up callbacks in Build.Pointer under "L6.Up" and "L6.Down", the
        // names that press and release look up.
        Build.Hold("L6.Up", level.Controls.transform, jack.UpPointerDown, jack.UpPointerUp);
        Build.Hold("L6.Down", level.Controls.transform, jack.DownPointerDown, jack.DownPointerUp);
        Level_6.Hand hand = fork.AddComponent<Level_6.Hand>();
        hand.pos = Build.Obj("L6.Fork.Seat", fork.transform, 0, 0.3f, 0.5f).transform;
        level.parent = Build.Obj("L6.Truck.Bed", Build.Obj("L6.Truck", root, 20, 0, 20).transform, 0, 1.5f, -2).transform;
        level.pos = Build.Obj("L6.Truck.Spot", level.parent, 0, 0.2f).transform;
        level.arrow = hand.arrow = Build.Obj("L6.Arrow", root, 0, 3, 5).transform;
        // The drop trigger at (20, 0, 16) lies in front of the truck at (20, 0, 20). Entering it
        // also raises On_Trigger_Enter, which calls level.Event.
        GameObject drop = Build.Trigger("L6.Drop", root, 20, 0, 16);
        hand.drop_pos = drop.transform;
        drop.AddComponent<Level_6.DropArea>();
        drop.AddComponent<Level_6.Collision_Trigger>().On_Trigger_Enter.AddListener(level.Event);
        Build.Body("L6.Pallet", Build.Obj("L6.Pallets", root, 0, 0, 5).transform, "Pickable");
    }

    // Level 7: each tower-crane pick opens the next spot (On_Attach -> onPick); three drops.
    public static void L7(Transform root)
    {
        Level_7.Level7 level = Controller<Level_7.Level7>("L7", root);
        level.Missions = new[]
        {
            "Build the site with the tower crane.", "Lower the first load onto the marked spot.",
            "Lower the second load onto the marked spot.", "Lower the last load onto the marked spot.",
        };
        level.TowerCarenControls = Controls("L7", root);
        level.Tcrane = Crane("L7", root, level.TowerCarenControls, false);
        // Each attach reported by the crane's hook calls level.onPick.
        level.Tcrane._OnAttach.AddListener(level.onPick);
        level.pickables = Loads("L7", root, 3, 3, -10, 6);
        level.position = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            // The spots at x 10, z 6, 10 and 14 face the three loads. Each spot starts inactive
            // and has three parts stacked 1 unit up.
            GameObject spot = Build.Trigger("L7.Spot" + (i + 1), root, 10, 0, 6 + 4 * i);
            spot.AddComponent<Level_7.DropArea>();
            Build.Points("L7.Spot" + (i + 1) + ".Part", spot.transform, 3, 0, 1);
            spot.SetActive(false);
            level.position[i] = spot.transform;
        }
        level.arrow = Build.Obj("L7.Arrow", root, -10, 3, 6).transform;
        RaycastChecking ray = Build.Obj("L7.RayCheck", root).AddComponent<RaycastChecking>();
        // The ray check is tied to the crane hook's object and starts with a holder turned 90°
        // about x.
        ray.raypos = level.Tcrane.gameObject;
        ray.temp = Build.Obj("L7.RayTemp", root).transform;
        ray.temp.localEulerAngles = new Vector3(90, 0, 0);
        ray.rope = level.Tcrane;
        ray.name = "L7.Spot1";
        // Green on detection, white by default.
        ray.setcolorondetect = new Color(0, 1, 0);
        ray.setdefaultcolor = new Color(1, 1, 1);
    }

    // Level 8: the crane brings the glass to its area; it is lowered into the frame in two steps.
    public static void L8(Transform root)
    {
        Level_8.Level8 level = Controller<Level_8.Level8>("L8", root);
        level.Missions = new[] { "Lift the glass pane and bring it to the building." };
        level.Controls = Controls("L8", root);
        // This is the only Crane call here with oldtag true.
        AttachOnCollision_QR2 hook = Crane("L8", root, level.Controls, true);
        // The two slings hang 1 unit either side of the hook.
        level.rops = new[] { Build.Obj("L8.Sling1", hook.transform, -1).transform, Build.Obj("L8.Sling2", hook.transform, 1).transform };
        level.place = Build.Body("L8.Glass", Build.Obj("L8.Glasses", root, -10, 0, 8).transform, "Pickable").transform;
        level.place.gameObject.AddComponent<Rigidbody>().mass = 30;
        // The glass arrow is a child of the glass, so it moves with it.
        hook.arrow = Build.Obj("L8.GlassArrow", level.place, 0, 3);
        level.pos = Build.Obj("L8.Frame", Build.Obj("L8.Building", root, 10, 0, 10).transform, 0, 12).transform;
        // The frame stands 12 up on the building, turned 90°.
        level.pos.localEulerAngles = new Vector3(0, 90, 0);
        Level_8.DropArea area = Build.Trigger("L8.DropArea", root, 10, 12, 8).AddComponent<Level_8.DropArea>();
        // The drop area and the hook share this one arrow, which starts inactive.
        area.arrow = hook.drop = Build.Inactive("L8.Arrow", area.transform, 0, 3);
    }
}

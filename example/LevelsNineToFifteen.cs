/*
 * Builds the objects of levels 9 to 15 under a given root. Each level adds its controller
 * component to a new or trigger object and fills that component's fields with objects made by
 * Build. It also uses shared helpers for follow cameras, cars, forklifts, crane hooks, mobile
 * cranes and pillar slots. Every object name starts with "L<N>.", so typed commands can find the
 * objects by name. Controls, from the other half of this partial class, registers each level's
 * controls object in Scenes.Controls, and several levels take their progress bar from
 * Scenes.Progress.
 */
using UnityEngine;
using com.ootii.Cameras;

/// <summary>Levels 9 to 15 of GamePlay, each under its root L&lt;N&gt;.</summary>
public static partial class Levels
{
    // Level 9: the crane hook's loads assemble on their spots; a robot arm fits car parts into their slots.
    public static void L9(Transform root)
    {
        Level_9.Level9 level = Build.Obj("L9.Level", root).AddComponent<Level_9.Level9>();
        level.Missions = new[] { "Lift each load with the crane hook and drop it on its marked spot." };
        // The controls object must exist before Hook runs, because the hook's Drop button is made
        // inside it.
        level.Controls = Controls("L9", root);
        level.hook = Hook("L9.Hook", Build.Obj("L9.Crane", root, 0, 12, 0).transform, level.Controls, "Pickable");
        level.hook._OnAttach.AddListener(level.onPick);
        level.pickables = new Transform[2];
        level.position = new Transform[2];
        Transform loads = Build.Obj("L9.Loads", root, 0, 0, 10).transform;
        for (int i = 0; i < 2; i++)
        {
            GameObject load = Build.Body("L9.Load" + (i + 1), loads, "Pickable", 10 * i);
            // Only Load1 starts with its collider enabled; Load2 is built with its collider off.
            load.GetComponent<BoxCollider>().enabled = i == 0;
            // The spots stand at x 0 and 10, z 40, facing the loads at x 0 and 10 under the loads
            // parent at z 10. They start inactive.
            GameObject spot = Build.Trigger("L9.Spot" + (i + 1), root, 10 * i, 0, 40);
            spot.AddComponent<Level_9.DropArea>();
            spot.SetActive(false);
            // Load pieces lie side by side at local x -1, 0 and 1, while the matching spot pieces
            // stack at heights 0.5, 1.5 and 2.5.
            for (int j = 0; j < 3; j++)
            {
                Build.Obj(load.name + ".Piece" + (j + 1), load.transform, j - 1, 0.5f);
                Build.Obj(spot.name + ".Piece" + (j + 1), spot.transform, 0, 0.5f + j);
            }
            level.pickables[i] = load.transform;
            level.position[i] = spot.transform;
        }
        level.arrow = Build.Obj("L9.Arrow", root, 0, 10, 10).transform;

        RobotArmControl arm = Build.Obj("L9.RobotArm", root, 40, 0, 0).AddComponent<RobotArmControl>();
        arm.audBody = arm.gameObject.AddComponent<AudioSource>();
        arm.point = Build.Obj("L9.Arm.Point", arm.transform, 0, 2).transform;
        arm.hand = Build.Obj("L9.Arm.Hand", arm.transform, 0, 2).transform;
        arm.updown = "L9.ArmUpDown";
        arm.leftright = "L9.ArmLeftRight";
        arm.forback = "L9.ArmForwardBack";
        // The arm's limits are Up 4, Down 0, Left and Front 2, Right and Back -2, with a radius of
        // 2.5. The three axis names above are the input axes it reads.
        arm.Up = 4;
        arm.Down = 0;
        arm.Left = arm.Front = 2;
        arm.Right = arm.Back = -2;
        arm.radius = 2.5f;
        // The arm's hook rides on the hand and takes only "Part" bodies, so it ignores the crane's
        // "Pickable" loads.
        Hook("L9.ArmHook", arm.hand, level.Controls, "Part");
        Transform rack = Build.Obj("L9.PartsRack", root, 38, 0, 3).transform, car = Build.Obj("L9.Car", root, 42, 0, 3).transform;
        int n = 0;
        // The local function captures n and advances it only after both objects exist. Each part
        // body and its slot therefore share the same local x: Bonet 0, Door 1, Engine 2, Seat 3,
        // Tyre 4. In world terms the Bonet sits at x 38 on the rack and its slot at x 42 on the
        // car.
        GameObject Slot(string part)
        {
            Build.Body("L9." + part, rack, "Part", n);
            GameObject g = Build.Trigger("L9." + part + "Slot", car, n++, 1);
            g.AddComponent<MeshRenderer>();
            return g;
        }
        // name_to_compare is the exact body name made inside Slot ("L9." + part), so both strings
        // must change together.
        Slot("Bonet").AddComponent<BonetDrop>().name_to_compare = "L9.Bonet";
        Slot("Door").AddComponent<DoorDrop>().name_to_compare = "L9.Door";
        Slot("Engine").AddComponent<EngineDrop>().name_to_compare = "L9.Engine";
        Slot("Seat").AddComponent<SeatDrop>().name_to_compare = "L9.Seat";
        Slot("Tyre").AddComponent<TyreDrop>().name_to_compare = "L9.Tyre";
    }

    // Level 10: the truck reaches the pad (DropArea), the rocket is set up, Launch lifts it off.
    public static void L10(Transform root)
    {
        level_10.Level10 level = Build.Obj("L10.Level", root).AddComponent<level_10.Level10>();
        level.Missions = new[] { "Drive the truck to the launch pad." };
        level.Controls = Controls("L10", root);
        // Car is called with control true, so the player can drive the truck, and the camera
        // follows it.
        level.camera = FollowCamera("L10.Camera", root, Car("L10.Truck", root, "Player", 0, 0, true).transform);
        level._rocketpad = Build.Obj("L10.EmptyPad", root, 0, 0, 100);
        Build.Trigger("L10.Pad", level._rocketpad.transform).AddComponent<level_10.DropArea>();
        // The rocket pad starts hidden at the same spot as the empty pad, z 100.
        level.rocketpad = Build.Inactive("L10.RocketPad", root, 0, 0, 100);
        Transform pad = level.rocketpad.transform, tower = Build.Obj("L10.Tower", pad, -13065).transform;
        level.rocket = Build.Obj("L10.Rocket", pad, 0, 5).transform;
        level.particle = Build.Obj("L10.Flame", level.rocket).AddComponent<ParticleSystem>();
        level.cap = Build.Obj("L10.Cap", pad, 0, 25).transform;
        level.cap.localEulerAngles = new Vector3(0, 0, 45);
        level.hand1 = Build.Obj("L10.Hand1", tower, 13050, 20).transform;
        level.hand2 = Build.Obj("L10.Hand2", pad, 2, 15).transform;
        level.hand2.localEulerAngles = new Vector3(0, 0, -60);
        level.hands = Build.Points("L10.Arm", tower, 4, 13085, 4);
        level.camlook = Build.Obj("L10.CamLook", pad, 0, 10, -40).transform;
        // The rocket controls panel starts inactive; its Launch button calls StartRocket directly.
        level.RocketControls = Build.UI("L10.RocketControls", root, false);
        Build.Button("L10.Launch", level.RocketControls.transform, level.StartRocket);
    }

    // Level 11: the forklift's fork takes the pallet, then the forklift drives into the warehouse.
    public static void L11(Transform root)
    {
        // The controller sits on the warehouse trigger at z 80 rather than on a separate Level
        // object.
        level_11.Level11 level = Build.Trigger("L11.Warehouse", root, 0, 0, 80).AddComponent<level_11.Level11>();
        level.Missions = new[] { "Drive the forklift to the pallet and pick it up.", "Bring the pallet into the warehouse." };
        level.Controls = Controls("L11", root);
        // The "L11" prefix is what selects level_11.ForkHand inside Forklift.
        level.Vehicle = Forklift("L11", root);
        // The camera's anchor is left null here.
        level.camera1 = FollowCamera("L11.Camera", root, null);
        // The cast throws InvalidCastException unless Scenes.Progress's transform is a
        // RectTransform.
        level.progressbar = (RectTransform)Scenes.Progress.transform;
        level.pointer1 = Build.Obj("L11.Pointer", root, 0, 3, 30);
        level.arrows = Build.Inactive("L11.Arrows", root);
        Build.Body("L11.Pallet", root, "Pickable", 0, 0, 30);
    }

    // Level 12: reach the site, the fork picks the planks, the drop area flies them onto the bridge.
    public static void L12(Transform root)
    {
        level_12.Level12 level = Build.Obj("L12.Site", root, 0, 0, 60).AddComponent<level_12.Level12>();
        // The sphere trigger on the site object is what the player's arrival touches.
        level.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        level.Missions = new[] { "Drive the forklift to the site.", "Pick up the bridge planks.", "Bring the planks to the river bank." };
        level.Controls = Controls("L12", root);
        // Any prefix other than "L11" gives the forklift a level_12.ForkHand.
        level.Vehicle = Forklift("L12", root);
        level.cam = FollowCamera("L12.Camera", root, null);
        level.cam.Motors.Add(new OrbitFollowMotor());
        level.cam.Motors.Add(new SplineMotor());
        level.progressbar = (RectTransform)Scenes.Progress.transform;
        level.pointer = Build.Inactive("L12.Pointer", root, 20, 3, 60);
        level.arrows = Build.Obj("L12.Arrows", root);
        level.droparea = Build.Trigger("L12.DropArea", root, 0, 0, 100);
        level.droparea.AddComponent<level_12.DropArea>();
        level.droparea.SetActive(false);
        // The planks and fence pieces are children of one Pickable body, so picking it carries
        // them all.
        Transform planks = Build.Body("L12.Planks", root, "Pickable", 20, 0, 60).transform;
        // There are 10 planks at local x 0 to 9 and 4 fence pieces one unit higher. The bridge
        // slots below mirror them: 10 plank slots and 4 fence slots at y 1, z 2.
        level.woodplanks = Build.Points("L12.Plank", planks, 10);
        level.fence = Build.Points("L12.Fence", planks, 4, 0, 1);
        level.bridgeParent = Build.Obj("L12.Bridge", root, 0, 0, 110).transform;
        level.woodPlankspos = Build.Points("L12.PlankSlot", level.bridgeParent, 10);
        level.fencepos = Build.Points("L12.FenceSlot", level.bridgeParent, 4, 0, 1, 2);
        level.camfocus = Build.Obj("L12.CamFocus", level.bridgeParent, 5, 5, -10).transform;
    }

    // Level 13: crane 1 loads the pillars on the truck, the truck drives to the unload area, crane 2 sets them in place.
    public static void L13(Transform root)
    {
        Level_13.Level13 level = Build.Trigger("L13.UnloadArea", root, 0, 0, 140).AddComponent<Level_13.Level13>();
        level.Missions = new[] { "Load the pillars on the truck with the crane, drive them over and unload them with the second crane." };
        level.Controls = Controls("L13", root);
        // Both cranes share this controls object and the same axis names, so they read the same
        // inputs.
        level.MCraneControls = Controls("L13.Crane", root);
        level.camera1 = FollowCamera("L13.Camera", root, null);
        level.progressbar = (RectTransform)Scenes.Progress.transform;
        string[] axes = MobileCraneAxes("L13");
        level.MCrane1 = MobileCraneHook("L13.Crane1", root, 0, level.MCraneControls, axes);
        level.MCrane2 = MobileCraneHook("L13.Crane2", root, 150, level.MCraneControls, axes);
        // The hook sits below rope, arm3, arm2, boom and body, all under the vehicle, so
        // GetComponentInParent reaches the MobileCrane on the vehicle.
        level.Vehicle1 = level.MCrane1.GetComponentInParent<MobileCrane>().gameObject;
        level.Vehicle3 = level.MCrane2.GetComponentInParent<MobileCrane>().gameObject;
        // The truck is built with control false, so the player cannot drive it from the start.
        level.Vehicle2 = Car("L13.Truck", root, "Player", 10, 0, false);
        level.pointer1 = Build.Inactive("L13.Pointer1", root);
        level.pointer2 = Build.Inactive("L13.Pointer2", root);
        level.arrows = Build.Inactive("L13.Arrows", root);
        level.pillarsplace = Build.Trigger("L13.PillarsPlace", root, 10, 0, 160);
        level.pillars = new Transform[4];
        Transform yard = Build.Obj("L13.Pillars", root, -10, 0, 10).transform;
        for (int i = 0; i < 4; i++)
        {
            level.pillars[i] = Build.Body("L13.Pillar" + (i + 1), yard, "Pickable", i).transform;
            // Each pillar gets a Rigidbody of mass 500.
            level.pillars[i].gameObject.AddComponent<Rigidbody>().mass = 500;
        }
        // The truck bed trigger is a child of the truck, so its four slots move with it. The pick
        // arrow stands over the pillar yard at (-10, 3, 10).
        PillarSlots(Build.Trigger("L13.TruckBed", level.Vehicle2.transform, 0, 1), "L13.TruckSlot", level.MCrane1,
            Build.Obj("L13.PickArrow", root, -10, 3, 10), Build.Inactive("L13.DropArrow", root, 10, 3, 0));
        // The unload side reuses the level's pointers as the second crane's pick and drop arrows.
        PillarSlots(level.pillarsplace, "L13.PlaceSlot", level.MCrane2, level.pointer1, level.pointer2);
    }

    // Level 14: the crane's load entering the site lays the base plates and boundaries.
    public static void L14(Transform root)
    {
        Level14.Level14 level = Build.Trigger("L14.Site", root, 0, 0, 30).AddComponent<Level14.Level14>();
        level.Missions = new[] { "Bring the base plates and boundaries to the site with the crane." };
        level.Controls = Controls("L14", root);
        level.MCrane1 = MobileCraneHook("L14.Crane", root, 0, level.Controls, MobileCraneAxes("L14"));
        level.Vehicle1 = level.MCrane1.GetComponentInParent<MobileCrane>().gameObject;
        level.camera1 = FollowCamera("L14.Camera", root, null);
        level.progressbar = (RectTransform)Scenes.Progress.transform;
        level.pointer1 = Build.Obj("L14.Pointer", root, 0, 5, 30);
        // Plates and boundaries are children of one Pickable load, so the crane carries them
        // together.
        Transform load = Build.Body("L14.Load", Build.Obj("L14.Stock", root, 10, 0, 10).transform, "Pickable").transform;
        level.base_plates = Build.Points("L14.Plate", load, 4);
        level.boundries = Build.Points("L14.Boundary", load, 4, 0, 1);
        Transform ground = Build.Obj("L14.Foundation", root, 0, 0, 40).transform;
        level.basepos = Build.Points("L14.PlateSlot", ground, 4);
        // The four boundary slots sit at local y 0.5, z 4, four units in front of the plate slots.
        level.boundriespos = Build.Points("L14.BoundarySlot", ground, 4, 0, 0.5f, 4);
    }

    // Level 15: the crane's load entering the site is set down and the walls and roof rise.
    public static void L15(Transform root)
    {
        level_15.Level15 level = Build.Trigger("L15.Site", root, 0, 0, 30).AddComponent<level_15.Level15>();
        level.Missions = new[] { "Bring the walls and roof to the site with the crane." };
        level.Controls = Controls("L15", root);
        level.MCrane1 = MobileCraneHook("L15.Crane", root, 0, level.Controls, MobileCraneAxes("L15"));
        level.Vehicle1 = level.MCrane1.GetComponentInParent<MobileCrane>().gameObject;
        level.camera1 = FollowCamera("L15.Camera", root, null);
        level.progressbar = (RectTransform)Scenes.Progress.transform;
        level.pointer1 = Build.Obj("L15.Pointer", root, 0, 5, 30);
        // Walls and roof are children of one Pickable load inside a stock object at (10, 0, 10).
        Transform load = Build.Body("L15.Load", Build.Obj("L15.Stock", root, 10, 0, 10).transform, "Pickable").transform;
        level.walls = Build.Points("L15.Wall", load, 4);
        level.roof = Build.Points("L15.Roof", load, 2, 0, 1);
        Transform house = Build.Obj("L15.House", root, 0, 0, 40).transform;
        level.pos = Build.Obj("L15.LoadPos", house, -5).transform;
        level.wallspos = Build.Points("L15.WallSlot", house, 4);
        // The two roof slots sit at y 3, above the four wall slots.
        level.roofpos = Build.Points("L15.RoofSlot", house, 2, 0, 3);
    }

    static CameraController FollowCamera(string name, Transform root, Transform anchor)
    {
        // Each camera starts 10 up and 20 behind its root origin. A null anchor is allowed and is
        // passed as given.
        CameraController camera = Build.Obj(name, root, 0, 10, -20).AddComponent<CameraController>();
        camera.Anchor = anchor;
        return camera;
    }

    static GameObject Car(string name, Transform root, string tag, float x, float z, bool control)
    {
        // Unlike Vehicle, this adds no Rigidbody and takes its tag from the caller.
        GameObject car = Build.Body(name, root, tag, x, 0, z);
        car.AddComponent<RCC_CarControllerV3>().canControl = control;
        return car;
    }

    /// <summary>A forklift (the player's car) whose fork trigger takes a pickable onto its slot.</summary>
    static GameObject Forklift(string prefix, Transform root)
    {
        GameObject forklift = Car(prefix + ".Forklift", root, "Player", 0, 0, true);
        GameObject fork = Build.Trigger(prefix + ".Fork", forklift.transform, 0, 0.5f, 2);
        Transform slot = Build.Obj(prefix + ".ForkSlot", fork.transform, 0, 0.3f, 0.5f).transform;
        if (prefix == "L11") fork.AddComponent<level_11.ForkHand>().pos = slot;
        else fork.AddComponent<level_12.ForkHand>().pos = slot;
        return forklift;
    }

    /// <summary>A crane hook on a rope end; its drop button sits in the controls. Dropped loads stay unpickable.</summary>
    static AttachOnCollision_QR2 Hook(string name, Transform parent, GameObject controls, string tag)
    {
        // The rope end carries a Rigidbody of mass 50, and the hook trigger hangs one unit below
        // it.
        GameObject end = Build.Obj(name + ".RopeEnd", parent);
        end.AddComponent<Rigidbody>().mass = 50;
        AttachOnCollision_QR2 hook = Build.Trigger(name, end.transform, 0, -1).AddComponent<AttachOnCollision_QR2>();
        hook.tagToAttach = tag;
        // Attached loads are re-tagged "Picked". oldtag is always false here, whereas Crane lets
        // the caller choose.
        hook.newtag = "Picked";
        hook.oldtag = false;
        hook.ropend = end;
        // The Drop button's own listener does nothing and the button starts hidden.
        hook.btnDrop = Build.Button(name + ".Drop", controls.transform, () => { });
        hook.btnDrop.SetActive(false);
        return hook;
    }

    /// <summary>The input axes of the crane controls: body yaw, boom pitch, telescopic arm, rope.</summary>
    static string[] MobileCraneAxes(string prefix)
    {
        return new[] { prefix + ".CraneBody", prefix + ".CraneBoom", prefix + ".CraneArm", prefix + ".CraneRope" };
    }

    /// <summary>A mobile crane vehicle (body, boom, two telescopic arms, rope) on those axes, holding a hook; returns the hook.</summary>
    static AttachOnCollision_QR2 MobileCraneHook(string name, Transform root, float z, GameObject controls, string[] axes)
    {
        // Each mobile crane is an untagged car at x -5 and the given z, and it is
        // player-controlled.
        GameObject vehicle = Car(name, root, "Untagged", -5, z, true);
        MobileCrane crane = vehicle.AddComponent<MobileCrane>();
        crane.control = true;
        crane.audBody = vehicle.AddComponent<AudioSource>();
        // The chain body → boom → arm2 → arm3 → rope makes each part turn or slide with the ones
        // above it. The rope hangs 8 units back along z from arm3.
        crane.body = Build.Obj(name + ".Body", vehicle.transform, 0, 1).transform;
        crane.lBow = Build.Obj(name + ".Boom", crane.body, 0, 1).transform;
        crane.arm2 = Build.Obj(name + ".Arm2", crane.lBow).transform;
        crane.arm3 = Build.Obj(name + ".Arm3", crane.arm2).transform;
        crane.rope = Build.Obj(name + ".Rope", crane.arm3, 0, 0, -8);
        crane.Rope = crane.rope.AddComponent<UltimateRope>();
        crane.Rope.ExtensibleLength = 10;
        crane.projector = Build.Obj(name + ".Projector", vehicle.transform).transform;
        // The axes must stay in MobileCraneAxes order: body yaw, boom pitch, arm, rope.
        crane.bodycontroll = axes[0];
        crane.LBowRotation = axes[1];
        crane.ArmEx = axes[2];
        crane.ropecontroll = axes[3];
        // The body turns within ±170, the boom between 0 and 60, and the arm moves 0.05 per step
        // along z.
        crane.minBody = -170;
        crane.maxBody = 170;
        crane.minLBow = 0;
        crane.maxLBow = 60;
        crane.maxArmEx = -4;
        crane.minArmEx = 0;
        crane.armspeed = new Vector3(0, 0, 0.05f);
        crane.RopeExtensionSpeed = 2;
        crane.RopeShortenSpeed = 2;
        AttachOnCollision_QR2 hook = Hook(name + ".Hook", crane.rope.transform, controls, "Pickable");
        // The crane's position field is set to the hook's own transform.
        crane.position = hook.transform;
        return hook;
    }

    /// <summary>Four pillar slots on the trigger, filled by the rope's drops.</summary>
    static void PillarSlots(GameObject trigger, string slots, AttachOnCollision_QR2 rope, GameObject pick, GameObject drop)
    {
        Level_13.LoadPillars load = trigger.AddComponent<Level_13.LoadPillars>();
        // The four slots lie at local x 0 to 3 on the trigger.
        load.pos = Build.Points(slots, trigger.transform, 4);
        load.rope = rope;
        load.pickarrow = pick;
        load.droparrow = drop;
        // The rope and the LoadPillars share the same arrow objects, so both refer to one pick
        // arrow and one drop arrow.
        rope.arrow = pick;
        rope.drop = drop;
    }
}

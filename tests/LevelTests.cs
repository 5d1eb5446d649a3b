/*
 * Plays each of the fifteen levels to completion with Game.Level and command lines such as
 * "enter", "move", "drag" and "axis". Each test then checks that level's own end state through
 * positions or component fields, and finishes with Completed. The Near overloads compare world
 * positions within 0.01, either as transforms, by object name, or pairwise over arrays. Most
 * levels wait 6 s before the first input, while levels 11, 13, 14 and 15 wait longer.
 */
using UnityEngine;
using Xunit;

/// <summary>Each level played through with the start's commands to completion, plus its own result.</summary>
public class LevelTests
{
    /// <summary>
    /// Fetched on each use, since every Game.Level call starts the game afresh.
    /// </summary>
    static GameManager gm { get { return GameManager.instance; } }

    static void Near(Transform a, Transform b)
    {
        // Fails when the two positions are 0.01 or more apart. The message names both objects and
        // their positions.
        Assert.True(Vector3.Distance(a.position, b.position) < 0.01f, a.name + " at " + a.position + ", not at " + b.name + " " + b.position);
    }

    static void Near(string a, string b) { Near(Game.Find(a).transform, Game.Find(b).transform); }

    static void Near(Transform[] a, Transform[] b)
    {
        // Pairs elements by index over b's length, so a must hold at least as many transforms as
        // b.
        for (int i = 0; i < b.Length; i++) Near(a[i], b[i]);
    }

    /// <summary>The level completed, and the game threw nothing on the way.</summary>
    static void Completed(int n)
    {
        // Completion needs three things: the analytics line, the visible complete panel, and no
        // errors counted by Host during the whole run.
        Assert.True(Game.Logged("Analytics: Level:" + n + " Completed=1"));
        Assert.True(gm.pnLevelComplete.activeSelf);
        Assert.Equal(0, Host.Errors);
    }

    [Fact]
    public void Level1ProgressFollowsTheDistanceAndTheTruckParksAtTheStop()
    {
        Game.Level(1);
        // After this move, progress is expected between 0.49 and 0.51, so progress follows the
        // distance covered. The next move and 10 s of waiting let the truck park at the stop.
        Game.Run("wait 6", "move L1.Truck 0 0 -50", "wait 0.2");
        Assert.InRange(gm.progress.value, 0.49f, 0.51f);
        Game.Run("move L1.Truck 0 0 -1", "wait 10");
        Near("L1.Truck", "L1.Stop");
        Completed(1);
    }

    [Fact]
    public void Level2EightyNineDumpsDoNotCompleteItTheNinetiethDoes()
    {
        Game.Level(2);
        Game.Run("wait 6");
        // Eighty-nine dumps leave the level unfinished even 5 s later. The ninetieth completes it,
        // so exactly 90 are needed.
        for (int i = 0; i < 89; i++) Game.Run("enter L2.DropArea L2.Bulldozer");
        Game.Run("wait 5");
        Assert.False(gm.pnLevelComplete.activeSelf);
        Assert.False(Game.Logged("Analytics: Level:2 Completed=1"));
        Game.Run("enter L2.DropArea L2.Bulldozer", "wait 4.5");
        Completed(2);
    }

    [Fact]
    public void Level3LandingStopsTheControlsAndFadesTheRotor()
    {
        Game.Level(3);
        // Once the body enters the pad, control is switched off and the helicopter sound has faded
        // to volume 0.
        Game.Run("wait 6", "enter L3.Pad L3.HelicopterBody", "wait 4.5");
        Assert.False(Game.Get<ControlPanel>("L3.Helicopter").cancontrol);
        Assert.Equal(0, Game.Get<HelicopterController>("L3.Helicopter").HelicopterSound.volume);
        Completed(3);
    }

    [Fact]
    public void Level4EachDroppedCampIsBuiltFromItsParts()
    {
        Game.Level(4);
        Game.Run("wait 6");
        // Drag commands 0 to 4 drop five camps. After 6 s, each camp's four parts must sit on
        // their four matching spots.
        for (int i = 0; i < 5; i++) Game.Run("drag " + i + " L4.DropArea", "wait 0.1");
        Game.Run("wait 6");
        for (int i = 1; i <= 5; i++)
            for (int j = 1; j <= 4; j++) Near("L4.Camp" + i + ".Part" + j, "L4.Camp" + i + ".Spot" + j);
        Completed(4);
    }

    [Fact]
    public void Level5TheRollerPrintsThePathTiles()
    {
        Game.Level(5);
        Game.Run("wait 6");
        // Each of the two loads is hooked and then entered into the drop area. After that, the
        // drum entering Tile1 turns the tile's renderer on.
        for (int i = 1; i <= 2; i++) Game.Run("enter L5.Hook L5.Load" + i, "enter L5.DropArea L5.Load" + i, "wait 1");
        Game.Run("enter L5.Drum L5.Tile1", "wait 4.5");
        Assert.True(Game.Get<MeshRenderer>("L5.Tile1").enabled);
        Completed(5);
    }

    [Fact]
    public void Level6ThePalletLoadedOnTheTruckEndsWithWellDone()
    {
        Game.Level(6);
        // The pallet is put on the fork, and the forklift is moved before the pallet enters the
        // drop. Eleven seconds later, the briefing text reads Well Done.
        Game.Run("wait 6", "enter L6.Fork L6.Pallet", "move L6.Forklift 20 0 14", "enter L6.Drop L6.Pallet", "wait 11");
        Assert.Equal("Well Done", MissionStatement.instance.txtMission.text);
        Completed(6);
    }

    [Fact]
    public void Level7EachPickOpensTheNextSpotAndBriefing()
    {
        Game.Level(7);
        Game.Run("wait 6");
        for (int i = 1; i <= 3; i++)
        {
            // Each pick shows the matching spot and moves the briefing to Missions[i]. Index 0 is
            // the opening briefing, and picks 1 to 3 use indices 1 to 3.
            Game.Run("enter L7.Hook L7.Load" + i, "wait 1.8");
            Assert.True(Game.Find("L7.Spot" + i).activeSelf);
            Assert.Equal(Level_7.Level7.instance.Missions[i], MissionStatement.instance.txtMission.text);
            // Delivering load i to spot i lets the next pick proceed. The final extra wait gives
            // completion time to show.
            Game.Run("enter L7.Spot" + i + " L7.Load" + i, "wait 1");
        }
        Game.Run("wait 4");
        Completed(7);
    }

    [Fact]
    public void Level8TheGlassIsLoweredOntoItsPlace()
    {
        Game.Level(8);
        // The glass is hooked and then entered into the drop area. After 10.5 s, the level's place
        // transform must stand at its pos target.
        Game.Run("wait 6", "enter L8.Hook L8.Glass", "enter L8.DropArea L8.Glass", "wait 10.5");
        Near(Level_8.Level8.instance.place, Level_8.Level8.instance.pos);
        Completed(8);
    }

    [Fact]
    public void Level9TheDroppedLoadsAssembleOnTheirSpots()
    {
        Game.Level(9);
        Game.Run("wait 6");
        // Each load is hooked and delivered to its own spot. Afterwards, each of its three pieces
        // must sit on the spot's matching piece.
        for (int i = 1; i <= 2; i++) Game.Run("enter L9.Hook L9.Load" + i, "enter L9.Spot" + i + " L9.Load" + i, "wait 2");
        Game.Run("wait 4");
        for (int i = 1; i <= 2; i++)
            for (int j = 1; j <= 3; j++)
                Near("L9.Load" + i + ".Piece" + j, "L9.Spot" + i + ".Piece" + j);
        Completed(9);
    }

    [Fact]
    public void Level10LaunchLiftsTheRocketOff()
    {
        Game.Level(10);
        // The truck reaches the pad, and the rocket's height is recorded. Within 5.5 s of Launch
        // it must rise by more than 1 unit.
        Game.Run("wait 6", "move L10.Truck 0 0 100", "enter L10.Pad L10.Truck", "wait 1.5");
        float y = level_10.Level10.instance.rocket.position.y;
        Game.Run("click L10.Launch", "wait 5.5");
        Assert.True(level_10.Level10.instance.rocket.position.y > y + 1);
        Completed(10);
    }

    [Fact]
    public void Level11TheForkliftBringsThePalletIn()
    {
        Game.Level(11);
        // Level 11 needs 10.5 s before driving. The pallet is loaded first, then the forklift
        // enters the warehouse, and the pallet must end at the fork slot.
        Game.Run("wait 10.5", "move L11.Forklift 0 0 27", "enter L11.Fork L11.Pallet", "wait 1.5");
        Game.Run("move L11.Forklift 0 0 80", "enter L11.Warehouse L11.Forklift", "wait 4.5");
        Near("L11.Pallet", "L11.ForkSlot");
        Completed(11);
    }

    [Fact]
    public void Level12ThePlanksAndFencesAssembleTheBridge()
    {
        Game.Level(12);
        // The forklift first enters the site, then repositions to take the planks. Only after that
        // are the planks carried to the drop area.
        Game.Run("wait 6", "move L12.Forklift 0 0 60", "enter L12.Site L12.Forklift", "move L12.Forklift 20 0 57", "enter L12.Fork L12.Planks", "wait 1.5");
        Game.Run("move L12.Forklift 0 0 97", "enter L12.DropArea L12.Planks", "wait 5.5");
        level_12.Level12 level = level_12.Level12.instance;
        // Pairwise checks: each plank and each fence piece must reach the transform at the same
        // index in its target array.
        Near(level.woodplanks, level.woodPlankspos);
        Near(level.fence, level.fencepos);
        Completed(12);
    }

    [Fact]
    public void Level13ThePillarsAreLoadedDrivenOverAndSetInPlace()
    {
        Game.Level(13);
        Game.Run("wait 7.5");
        // Crane 1 loads four pillars onto the truck bed, and the truck drives to the unload area.
        // Crane 2 then sets each pillar into the place area, and each must end on its own slot.
        for (int i = 1; i <= 4; i++) Game.Run("enter L13.Crane1.Hook L13.Pillar" + i, "enter L13.TruckBed L13.Pillar" + i, "wait 1");
        Game.Run("move L13.Truck 0 0 140", "enter L13.UnloadArea L13.Truck");
        for (int i = 1; i <= 4; i++) Game.Run("enter L13.Crane2.Hook L13.Pillar" + i, "enter L13.PillarsPlace L13.Pillar" + i, "wait 1");
        Game.Run("wait 4");
        for (int i = 1; i <= 4; i++) Near("L13.Pillar" + i, "L13.PlaceSlot" + i);
        Completed(13);
    }

    [Fact]
    public void Level14TheDeliveryLaysTheBasePlatesAndBoundaries()
    {
        Game.Level(14);
        // The crane body is turned for one second and then released before the hook takes the
        // load. Levels 14 and 15 share this sequence and differ only in the final wait.
        Game.Run("wait 7.5", "axis L14.CraneBody 1", "wait 1", "axis L14.CraneBody 0");
        Game.Run("enter L14.Crane.Hook L14.Load", "move L14.Crane.Hook 0 2 30", "enter L14.Site L14.Load", "wait 6");
        Level14.Level14 level = Level14.Level14.instance;
        Near(level.base_plates, level.basepos);
        Near(level.boundries, level.boundriespos);
        Completed(14);
    }

    [Fact]
    public void Level15TheDeliveryRaisesTheWallsAndRoof()
    {
        Game.Level(15);
        Game.Run("wait 7.5", "axis L15.CraneBody 1", "wait 1", "axis L15.CraneBody 0");
        Game.Run("enter L15.Crane.Hook L15.Load", "move L15.Crane.Hook 0 2 30", "enter L15.Site L15.Load", "wait 7");
        level_15.Level15 level = level_15.Level15.instance;
        Near(level.walls, level.wallspos);
        Near(level.roof, level.roofpos);
        Completed(15);
    }
}

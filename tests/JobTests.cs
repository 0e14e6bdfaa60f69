/*
 * Drives the game through Example.Run with the same text commands the console program reads, then
 * checks the game's statics and the tile grid. xUnit makes a new instance for each test, so the
 * constructor empties the emperor list and builds a fresh scene first. Helpers turn clicks,
 * hovers, whole turns and the battle start into command lines, and each line is one 0.1 s frame.
 * The exit test alone launches the built console program in a process of its own.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Expected highlight colours, which Assert.Equal compares field by field.
    /// </summary>
    private static readonly Color valid = new Color(0.4f, 1f, 0.4f, 0.7f);
    private static readonly Color invalid = new Color(1f, 0.4f, 0.4f, 0.7f);

    public JobTests()
    {
        // The list is static and BuildScene leaves it alone, so emperors added in an earlier test
        // are dropped here.
        GameManager.emperorList.Clear();
        Example.BuildScene();
    }

    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Example.Run(line);
        }
    }

    private static void Click(params string[] tiles)
    {
        foreach (string xy in tiles)
        {
            // A click is two frames, a press and then a release.
            Run(xy + " OnMouseDown", xy + " OnMouseUp");
        }
    }

    private static Color Hover(string xy)
    {
        Run(xy + " OnMouseEnter");
        return Example.Highlight(Example.Tile(xy));
    }

    private static Unit UnitAt(string xy) => Example.Tile(xy).unitOnTile?.unit;

    private static string Music => Example.music.GetComponent<AudioSource>().clip.name;

    private static void StartBattle() => Run("MainMenu ClickedOnCustomBattle", "CustomBattle ClickedOnStart");

    private static void EndTurn()
    {
        // Each unit is clicked twice, once to select and once to unselect, which marks it done.
        // The last one passes the turn on.
        foreach (Unit unit in CombatManager.armies[GameManager.emperorList.IndexOf(CombatManager.currentTurnEmperor)].ToArray())
        {
            string xy = unit.currentTile.position.x + "," + unit.currentTile.position.y;
            Click(xy, xy);
        }
    }

    [Fact]
    public void MainMenuOpensWithItsMusic()
    {
        Assert.Equal(GameState.FirstStart, GameManager.gameState);
        Assert.Equal("MainMenu", Music);
        Assert.True(Example.mainMenu.activeSelf);
        Assert.False(Example.customBattle.activeSelf);
    }

    [Fact]
    public void CustomBattleButtonShowsItsScreen()
    {
        Run("MainMenu ClickedOnCustomBattle");
        Assert.False(Example.mainMenu.activeSelf);
        Assert.True(Example.customBattle.activeSelf);
        Assert.Equal("CustomBattle", Music);
    }

    [Fact]
    public void BackButtonReturnsToTheMenu()
    {
        Run("MainMenu ClickedOnCustomBattle", "CustomBattle ClickedOnBack");
        Assert.True(Example.mainMenu.activeSelf);
        Assert.False(Example.customBattle.activeSelf);
        Assert.Equal("MainMenu", Music);
    }

    [Fact]
    public void ExitButtonEndsTheProgram()
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process example = Process.Start(start);
        // The second command must never run: after the exit click the process ends with code 0, so
        // no screen shows the custom battle.
        example.StandardInput.Write("MainMenu ClickedOnExit\nMainMenu ClickedOnCustomBattle\n");
        example.StandardInput.Close();
        string screens = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        Assert.Equal(0, example.ExitCode);
        Assert.StartsWith("state FirstStart, music MainMenu", screens);
        Assert.DoesNotContain("CustomBattle", screens);
    }

    [Fact]
    public void StartPlacesTheArmiesAndPlaysTheBossMusic()
    {
        StartBattle();
        Assert.Equal(new[] { "Aldric", "Bob", "Japan", "Thief" }, GameManager.emperorList.Select(emperor => emperor.name));
        // 31 units in all across the four armies.
        Assert.Equal(31, CombatManager.tiles.Cast<GridTile>().Count(tile => tile.unitOnTile != null));
        Assert.IsType<Archer>(UnitAt("0,0"));
        Assert.IsType<Wizard>(UnitAt("1,0"));
        // Japan is index 2, an even index, so it fills from the left. Bob, at index 1, starts at
        // the right edge.
        Assert.Equal("Japan", UnitAt("1,8").owner.name);
        Assert.Equal("Bob", UnitAt("13,0").owner.name);
        Assert.Equal("Thief", UnitAt("13,5").owner.name);
        Assert.Equal("Aldric", CombatManager.currentTurnEmperor.name);
        Assert.Equal(GameState.PlayerEmperorCombatTurn, GameManager.gameState);
        Assert.Equal("BossBattleOpening", Music);
        // If the opening started at time T, this frame takes Time.time to T + 3.2, past the clip's
        // 3 s length, so Update switches to the loop.
        Run("wait 3");
        Assert.Equal("BossBattleLoop", Music);
    }

    [Fact]
    public void HoverShowsTheDocumentedColours()
    {
        StartBattle();
        Assert.Equal(valid, Hover("0,1"));
        Assert.Equal(new Color(1f, 1f, 1f, 0.7f), Hover("1,1"));
        Click("0,1", "0,1");
        Assert.Equal(invalid, Hover("0,1"));
        Click("0,2");
        Assert.Equal(valid, Hover("1,1"));
        Assert.Equal(invalid, Hover("2,4"));
    }

    [Fact]
    public void ClickingAnOwnUnitSelectsItAndAgainEndsItsTurn()
    {
        StartBattle();
        Click("1,1");
        Assert.Null(CombatManager.selectedUnit);
        Click("0,1");
        Assert.Same(UnitAt("0,1"), CombatManager.selectedUnit);
        Click("0,1");
        Assert.Null(CombatManager.selectedUnit);
        Assert.True(UnitAt("0,1").combatTurnDone);
        // A unit whose turn is done can't be selected again.
        Click("0,1");
        Assert.Null(CombatManager.selectedUnit);
    }

    [Fact]
    public void SelectedUnitMovesOntoAFreeNeighbour()
    {
        StartBattle();
        // 2,1 is diagonal to 1,0 yet counts as a neighbour. The step costs one of the wizard's 2
        // moves.
        Click("1,0", "2,1");
        Assert.IsType<Wizard>(UnitAt("2,1"));
        Assert.Null(UnitAt("1,0"));
        Assert.Equal(1, CombatManager.selectedUnit.currentMove);
    }

    [Fact]
    public void MovesAreRefusedOntoForestOccupiedAndFarTilesAndWithoutMovePoints()
    {
        StartBattle();
        Click("0,5", "1,5", "0,4");
        Assert.IsType<Soldier>(UnitAt("0,5"));
        Click("0,5", "1,0", "3,0");
        Assert.Null(UnitAt("3,0"));
        // Steps to 2,0 and 3,0 spend both of the wizard's moves, so 4,0 is refused.
        Click("2,0", "3,0", "4,0");
        Assert.IsType<Wizard>(UnitAt("3,0"));
        Assert.Null(UnitAt("4,0"));
    }

    [Fact]
    public void MeleeAttackTakesTheAttackersMeleeDamageOncePerTurn()
    {
        StartBattle();
        Click("0,1", "1,1");
        Assert.Equal(10, UnitAt("1,1").health);
        // With its one attack for the turn spent, a second hit leaves the target at 10.
        Click("1,1");
        Assert.Equal(10, UnitAt("1,1").health);
    }

    [Fact]
    public void RangedAttackReachesOnlyWithinRangeWhileAmmoLasts()
    {
        StartBattle();
        Click("0,0");
        Assert.Equal(invalid, Hover("14,0"));
        Click("14,0");
        Assert.Equal(10, UnitAt("14,0").health);
        Assert.Equal(valid, Hover("1,3"));
        // The archer's ranged damage is 3, which leaves this target at 5.
        Click("1,3");
        Assert.Equal(5, UnitAt("1,3").health);
        Assert.Equal(9, CombatManager.selectedUnit.currentAmmo);
        // Attacks are refilled and ammo emptied, so only the ammo rule can refuse the shot.
        CombatManager.selectedUnit.currentAttacksPerTurn = 1;
        CombatManager.selectedUnit.currentAmmo = 0;
        Click("1,3");
        Assert.Equal(5, UnitAt("1,3").health);
    }

    [Fact]
    public void UnitAtZeroHealthLeavesTheMapAndItsArmy()
    {
        StartBattle();
        Unit ninja = UnitAt("1,2");
        // Three of Aldric's units hit the ninja in turn, the wizard after a step to 2,0, until its
        // health reaches 0.
        Click("0,2", "1,2", "0,2", "0,3", "1,2", "0,3", "1,0", "2,0", "1,2");
        Assert.Null(UnitAt("1,2"));
        Assert.DoesNotContain(ninja, CombatManager.armies[2]);
        // Destroy only deactivates the object here, so its state can still be checked.
        Assert.False(ninja.unitMono.gameObject.activeSelf);
    }

    [Fact]
    public void TurnPassesInOrderAndSkipsEmperorsWithNoUnits()
    {
        StartBattle();
        EndTurn();
        Assert.Equal("Bob", CombatManager.currentTurnEmperor.name);
        Assert.Equal(2, UnitAt("14,0").currentMove);
        // Emptying Japan's army makes the turn skip from Bob straight to Thief.
        CombatManager.armies[2].Clear();
        EndTurn();
        Assert.Equal("Thief", CombatManager.currentTurnEmperor.name);
        EndTurn();
        Assert.Equal("Aldric", CombatManager.currentTurnEmperor.name);
        // Back with Aldric, StartCombatTurn has cleared the done flags set last round.
        Assert.False(UnitAt("0,1").combatTurnDone);
    }

    [Fact]
    public void DragMovesTheCameraAndClicksNothing()
    {
        StartBattle();
        Run("mouse 0 0", "0,1 OnMouseDown", "wait 1", "mouse 100 50", "0,1 OnMouseDrag", "0,1 OnMouseUp");
        // The camera moves against the mouse: (7,4,-10) minus (100,50,0) gives (-93,-46,-10).
        Assert.Equal(new Vector3(-93, -46, -10), Example.cameraObject.transform.position);
        Assert.Null(CombatManager.selectedUnit);
    }
}

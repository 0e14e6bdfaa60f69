/*
 * Sets up a battle and passes turns, keeping the battle in statics that Example and the tests
 * read. InitCombat stores the armies, builds a tile object for each cell of the test map, places
 * each army from a map edge, then hands out the first turn. UnselectUnit marks the selected unit
 * done. Once the current emperor's army is all done, it passes the turn to the next emperor with
 * units.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class CombatManager
{
    public static GridTile[,] tiles;
    /// <summary>
    /// Army i belongs to GameManager.emperorList[i].
    /// </summary>
    public static List<Unit>[] armies;
    public static Unit selectedUnit;
    public static Emperor currentTurnEmperor;

    public static void InitCombat(List<Unit>[] armies)
    {
        CombatManager.armies = armies;
        selectedUnit = null;
        // Null makes IndexOf return -1, so the first turn search starts at index 0.
        currentTurnEmperor = null;
        GameManager.SetState(GameState.CreateMap);
        CreateMap();
        GameManager.SetState(GameState.SpawnUnits);
        for (int i = 0; i < armies.Length; i++)
        {
            // Even army indexes fill from the left edge and odd ones from the right: with four
            // armies, 0 and 2 go left, 1 and 3 right.
            SpawnUnits(armies[i], i % 2 == 0);
        }
        StartNextEmperorCombatTurn();
    }

    public static void SelectUnit(Unit unit)
    {
        selectedUnit = unit;
    }

    /// <summary>
    /// The unit is done for this turn; when all of the emperor's units are, the turn passes.
    /// </summary>
    public static void UnselectUnit()
    {
        // A unit must be selected first, or this line throws.
        selectedUnit.combatTurnDone = true;
        selectedUnit = null;
        // TrueForAll is true for an empty army too.
        if (armies[GameManager.emperorList.IndexOf(currentTurnEmperor)].TrueForAll(unit => unit.combatTurnDone))
        {
            StartNextEmperorCombatTurn();
        }
    }

    private static void CreateMap()
    {
        TileNames[,] map = MapGenerator.GetTestMap();
        tiles = new GridTile[map.GetLength(0), map.GetLength(1)];
        for (int x = 0; x < map.GetLength(0); x++)
        {
            for (int y = 0; y < map.GetLength(1); y++)
            {
                // Each TileNames value must name a GridTile class that Type.GetType can find,
                // since the same text names both the object and the component type.
                GameObject tileObject = new GameObject(map[x, y].ToString());
                tileObject.AddComponent<SpriteRenderer>();
                tileObject.AddComponent<BoxCollider2D>();
                new GameObject("OffsetFilter").transform.SetParent(tileObject.transform);
                GameObject highlightFilter = new GameObject("HighlightFilter");
                highlightFilter.AddComponent<SpriteRenderer>();
                highlightFilter.transform.SetParent(tileObject.transform);
                tileObject.transform.position = new Vector2(x, y);
                tiles[x, y] = (GridTile)tileObject.AddComponent(Type.GetType(map[x, y].ToString()));
                // The flag alternates like a checkerboard: (0,0) gives false, (1,0) gives true.
                tiles[x, y].Init((x + y) % 2 == 1, new Vector2(x, y));
            }
        }
    }

    /// <summary>
    /// Fills free passable tiles column by column, y upwards, from the left or the right edge.
    /// </summary>
    private static void SpawnUnits(List<Unit> army, bool fromLeft)
    {
        int placed = 0;
        // Columns advance with no limit until the whole army is placed, so the map must have room
        // for it.
        for (int column = 0; placed < army.Count; column++)
        {
            int x = fromLeft ? column : tiles.GetLength(0) - 1 - column;
            for (int y = 0; y < tiles.GetLength(1) && placed < army.Count; y++)
            {
                GridTile tile = tiles[x, y];
                if (tile.isPassable && tile.unitOnTile == null)
                {
                    Unit unit = army[placed++];
                    GameObject unitObject = new GameObject(unit.GetType().Name);
                    unitObject.AddComponent<SpriteRenderer>().color = unit.owner.color;
                    unitObject.transform.position = tile.transform.position;
                    unit.unitMono = unitObject.AddComponent<UnitMono>();
                    unit.unitMono.unit = unit;
                    unit.currentTile = tile;
                    // The unit's tile and the tile's unit point at each other. MoveToTile and
                    // TakeDamage keep both sides in step.
                    tile.unitOnTile = unit.unitMono;
                }
            }
        }
    }

    /// <summary>
    /// The next emperor in emperorList order that has units left gets the turn.
    /// </summary>
    private static void StartNextEmperorCombatTurn()
    {
        GameManager.SetState(GameState.StartNextEmperorCombatTurn);
        int index = GameManager.emperorList.IndexOf(currentTurnEmperor);
        do
        {
            // Wraps around: with four armies, index 3 is followed by 0. Empty armies are skipped,
            // so some army must have units or the loop never ends.
            index = (index + 1) % armies.Length;
        } while (armies[index].Count == 0);
        currentTurnEmperor = GameManager.emperorList[index];
        foreach (Unit unit in armies[index])
        {
            unit.StartCombatTurn();
        }
        GameManager.SetState(currentTurnEmperor.isAI ? GameState.AIEmperorCombatTurn : GameState.PlayerEmperorCombatTurn);
    }
}

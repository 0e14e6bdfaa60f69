/*
 * Builds a fixed 15-by-9 test layout as TileNames values: all grass, a river line crossed by a
 * three-cell bridge, and one forest block.
 */
using UnityEngine;

public static class MapGenerator
{
    public static TileNames[,] GetTestMap()
    {
        // The first index runs from 0 to 14 and the second from 0 to 8.
        TileNames[,] tileNamesOfMap = new TileNames[15, 9];

        //fillup map with grass
        for (int row = 0; row < tileNamesOfMap.GetLength(0); row++)
        {
            for (int col = 0; col < tileNamesOfMap.GetLength(1); col++)
            {
                tileNamesOfMap[row, col] = TileNames.GrassTile;
            }
        }

        //Vertical river
        tileNamesOfMap[9, 0] = TileNames.RiverTile;
        tileNamesOfMap[9, 1] = TileNames.RiverTile;
        tileNamesOfMap[9, 2] = TileNames.RiverTile;
        tileNamesOfMap[9, 3] = TileNames.BridgeTile;
        tileNamesOfMap[9, 4] = TileNames.BridgeTile;
        tileNamesOfMap[9, 5] = TileNames.BridgeTile;
        tileNamesOfMap[9, 6] = TileNames.RiverTile;
        tileNamesOfMap[9, 7] = TileNames.RiverTile;
        tileNamesOfMap[9, 8] = TileNames.RiverTile;

        //forest area one
        tileNamesOfMap[2, 7] = TileNames.ForestTile;
        tileNamesOfMap[3, 7] = TileNames.ForestTile;

        //forest area two
        tileNamesOfMap[1, 6] = TileNames.ForestTile;
        tileNamesOfMap[2, 6] = TileNames.ForestTile;
        tileNamesOfMap[3, 6] = TileNames.ForestTile;
        tileNamesOfMap[4, 6] = TileNames.ForestTile;

        //forest area three
        tileNamesOfMap[1, 5] = TileNames.ForestTile;
        tileNamesOfMap[2, 5] = TileNames.ForestTile;
        tileNamesOfMap[3, 5] = TileNames.ForestTile;
        tileNamesOfMap[4, 5] = TileNames.ForestTile;
        tileNamesOfMap[5, 5] = TileNames.ForestTile;

        //forest area four
        tileNamesOfMap[3, 4] = TileNames.ForestTile;
        tileNamesOfMap[4, 4] = TileNames.ForestTile;

        return tileNamesOfMap;
    }
}

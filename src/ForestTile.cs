/*
 * Impassable dark-green tile whose constructor sets the values GridTile draws and checks.
 */
using UnityEngine;

public class ForestTile : GridTile
{
    public ForestTile()
    {
        tileColor = new Color(0.05f, 0.4f, 0.05f, 1f);
        tileName = "Forest";
        isPassable = false;
    }
}

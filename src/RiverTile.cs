/*
 * Impassable blue tile whose constructor sets the values GridTile draws and checks.
 */
using UnityEngine;

public class RiverTile : GridTile
{
    public RiverTile()
    {
        tileColor = new Color(0.2f, 0.2f, 0.8f, 1f);
        tileName = "River";
        isPassable = false;
    }
}

/*
 * Passable bright-green tile whose constructor sets the values GridTile draws and checks.
 */
using UnityEngine;

public class GrassTile : GridTile
{
    public GrassTile()
    {
        tileColor = new Color(0.2f, 0.8f, 0.2f, 1f);
        tileName = "Grass";
        isPassable = true;
    }
}

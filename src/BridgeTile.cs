/*
 * Passable light-grey tile whose constructor sets the values GridTile draws and checks.
 */
using UnityEngine;

public class BridgeTile : GridTile
{
    public BridgeTile()
    {
        tileColor = new Color(0.8f, 0.8f, 0.8f, 1f);
        tileName = "Bridge";
        isPassable = true;
    }
}

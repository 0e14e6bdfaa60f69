/*
 * Holds the shared emperor list, whose order sets the army indexes, and the game state.
 */
using System.Collections.Generic;

public static class GameManager
{
    public static List<Emperor> emperorList = new List<Emperor>();
    public static GameState gameState;

    public static void SetState(GameState state)
    {
        gameState = state;
    }
}

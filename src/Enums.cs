/* -------- Name ---------			     -------- Descipriton --------
 *   FirstStart							Run once at first start
 *   MainMenu							Display mainmenu			
 *   CreateMap							Create Map/TileGrid/MapScene
 *   SpawnUnits							Spawns Units that are assigned (could also be recruiting)
 *   StartNextEmperorCombatTurn			Prepare next Emperor combat turn (give AP, MP ETC.)
 *   PlayerEmperorCombatTurn			This emperor belongs to a player
 *   AIEmperorCombatTurn				This emperor belongs to an AI
 */
public enum GameState
{
    FirstStart,         
    MainMenu,           
    CreateMap,          
    SpawnUnits,         
    StartNextEmperorCombatTurn,
    PlayerEmperorCombatTurn, 
    AIEmperorCombatTurn,
}

public enum MusicClipName
{
    MainMenu,
    CustomBattle,
    BossBattleOpening,
    BossBattleLoop,
    
}

/// <summary>
/// Each value names a GridTile subclass; MapGenerator fills map cells with these values.
/// </summary>
public enum TileNames
{
    GrassTile,
    RiverTile,
    ForestTile,
    BridgeTile
}

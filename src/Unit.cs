/// <summary>
/// Base for all unit types; subclasses set their values in their constructors.
/// </summary>
public abstract class Unit
{
    public Emperor owner;
    public GridTile currentTile;
    public UnitMono unitMono;
    public int health;
    public int meleeDamage;
    public int rangedDamage;
    public int attackRange;
    public int move;
    public int attacksPerTurn;
    public int currentMove;
    public int currentAttacksPerTurn;
    public int currentAmmo;
    public bool combatTurnDone;

    public void StartCombatTurn()
    {
        currentMove = move;
        currentAttacksPerTurn = attacksPerTurn;
        combatTurnDone = false;
    }
}

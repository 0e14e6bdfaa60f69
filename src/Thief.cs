/// <summary>
/// Fast, frail melee unit: 6 health, 2 damage, 3 moves.
/// </summary>
public class Thief : Unit
{
    public Thief()
    {
        health = 6;
        meleeDamage = 2;
        move = 3;
        attacksPerTurn = 1;
    }
}

/// <summary>
/// Melee-only unit: 10 health, 3 melee damage, 2 moves.
/// </summary>
public class Soldier : Unit
{
    public Soldier()
    {
        health = 10;
        meleeDamage = 3;
        move = 2;
        attacksPerTurn = 1;
    }
}

/// <summary>
/// Melee-only unit like Soldier, but with 4 melee damage.
/// </summary>
public class Spearman : Unit
{
    public Spearman()
    {
        health = 10;
        meleeDamage = 4;
        move = 2;
        attacksPerTurn = 1;
    }
}

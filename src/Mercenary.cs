/// <summary>
/// Melee-only unit with 12 health and 4 melee damage.
/// </summary>
public class Mercenary : Unit
{
    public Mercenary()
    {
        health = 12;
        meleeDamage = 4;
        move = 2;
        attacksPerTurn = 1;
    }
}

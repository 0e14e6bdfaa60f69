/// <summary>
/// Melee-only unit with the most health and melee damage of the types here.
/// </summary>
public class Samurai : Unit
{
    public Samurai()
    {
        health = 14;
        meleeDamage = 5;
        move = 2;
        attacksPerTurn = 1;
    }
}

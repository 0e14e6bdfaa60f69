/// <summary>
/// Ranged unit with the longest reach of the types here, 4, and ten shots.
/// </summary>
public class Archer : Unit
{
    public Archer()
    {
        health = 8;
        meleeDamage = 1;
        rangedDamage = 3;
        attackRange = 4;
        move = 2;
        attacksPerTurn = 1;
        currentAmmo = 10;
    }
}

/// <summary>
/// Ranged unit with the strongest shot of the types here, 5, but only 6 health.
/// </summary>
public class Wizard : Unit
{
    public Wizard()
    {
        health = 6;
        meleeDamage = 1;
        rangedDamage = 5;
        attackRange = 3;
        move = 2;
        attacksPerTurn = 1;
        currentAmmo = 3;
    }
}

/// <summary>
/// Unit that fights both melee and ranged, moves 3 tiles and has three shots.
/// </summary>
public class Ninja : Unit
{
    public Ninja()
    {
        health = 8;
        meleeDamage = 3;
        rangedDamage = 2;
        attackRange = 3;
        move = 3;
        attacksPerTurn = 1;
        currentAmmo = 3;
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The unit's object on the map; its unit holds the values.
/// </summary>
public class UnitMono : MonoBehaviour
{
    public Unit unit;

    public void MoveToTile(GridTile tile)
    {
        unit.currentTile.unitOnTile = null;
        tile.unitOnTile = this;
        unit.currentTile = tile;
        transform.position = tile.transform.position;
        unit.currentMove--;
    }

    public void MeleeAttack(UnitMono target)
    {
        unit.currentAttacksPerTurn--;
        target.TakeDamage(unit.meleeDamage);
    }

    public void RangedAttack(UnitMono target)
    {
        unit.currentAttacksPerTurn--;
        unit.currentAmmo--;
        target.TakeDamage(unit.rangedDamage);
    }

    /// <summary>
    /// At 0 health the unit leaves its tile and its army, and its object is destroyed.
    /// </summary>
    private void TakeDamage(int damage)
    {
        unit.health -= damage;
        if (unit.health <= 0)
        {
            unit.currentTile.unitOnTile = null;
            foreach (List<Unit> army in CombatManager.armies)
            {
                army.Remove(unit);
            }
            Destroy(gameObject);
        }
    }
}

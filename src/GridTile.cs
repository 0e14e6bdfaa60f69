/*
 * Serves as the base for terrain tiles. A subclass constructor sets tileColor, tileName and
 * isPassable, and Init then stores the position, paints the sprite and finds the OffsetFilter and
 * HighlightFilter children, so Init must run before any mouse event reaches the tile. Hover tints
 * the highlight according to what a click would do, using CombatManager's selected unit and
 * current emperor. A press records the time and hands dragging to CameraMovement. A quick release
 * selects, deselects, moves or attacks.
 */
using UnityEngine;

public abstract class GridTile : MonoBehaviour
{
    protected Color tileColor;
    protected string tileName;
    public bool isPassable;
    public Vector2 position;
    protected Color mouseOverHighlightColor;
    protected Color validInputHighlightColor;
    protected Color invalidInputHighlightColor;
    /// <summary>
    /// This holds Time.time at the press, not an elapsed duration, and OnMouseUp compares it with
    /// the current time.
    /// </summary>
    protected float clickAndHoldTimer;
    protected Vector2 clickPosition;
    protected Vector2 cameraPosition;
    /// <summary>
    /// This is null when the tile is empty. Hover and click use it to tell empty, friendly and
    /// enemy tiles apart.
    /// </summary>
    public UnitMono unitOnTile;
    protected GameObject offsetFilter;
    protected GameObject highlightFilter;
    protected SpriteRenderer highlightFilterRenderer;

    /// <summary>
    /// isOffset shows or hides the OffsetFilter child. All three highlight colors use 0.7 alpha, so
    /// the tile color shows through.
    /// </summary>
    public virtual void Init(bool isOffset, Vector2 position)
    {
        this.position = position;
        gameObject.GetComponent<SpriteRenderer>().color = tileColor;
        offsetFilter = gameObject.transform.Find("OffsetFilter").gameObject;
        offsetFilter.SetActive(isOffset);
        highlightFilter = gameObject.transform.Find("HighlightFilter").gameObject;
        highlightFilterRenderer = highlightFilter.GetComponent<SpriteRenderer>();
        highlightFilter.SetActive(false);
        mouseOverHighlightColor = new Color(1f, 1f, 1f, 0.7f);
        validInputHighlightColor = new Color(0.4f, 1f, 0.4f, 0.7f);
        invalidInputHighlightColor = new Color(1f, 0.4f, 0.4f, 0.7f);
    }

    /// <summary>
    /// The order of the branches decides the color. An adjacent empty tile, when the selected unit
    /// has no moves left but still has attacks, falls into the attack branch and shows red. With
    /// nothing selected, only the current emperor's units get green or red, depending on whether
    /// their turn is done.
    /// </summary>
    private void OnMouseEnter()
    {
        highlightFilter.SetActive(true);
        if (CombatManager.selectedUnit != null)
        {
            if (CombatManager.selectedUnit.currentTile == this)
            {
                highlightFilterRenderer.color = validInputHighlightColor;
            }
            else if (CombatManager.selectedUnit.currentMove > 0 && TileIsAdjacentToSelectedUnit() && unitOnTile == null && isPassable)
            {
                highlightFilterRenderer.color = validInputHighlightColor;
            }
            else if (CombatManager.selectedUnit.currentAttacksPerTurn > 0)
            {
                // An enemy turns green when adjacent, or within attackRange while ammo remains.
                if ((TileIsAdjacentToSelectedUnit() || (TileIsInsideAttackRangeOfSelectedUnit() && CombatManager.selectedUnit.currentAmmo > 0) ) && unitOnTile != null && CombatManager.selectedUnit.owner != unitOnTile.unit.owner)
                {
                    highlightFilterRenderer.color = validInputHighlightColor;
                }
                else
                {
                    highlightFilterRenderer.color = invalidInputHighlightColor;
                }
            }
            else
            {
                highlightFilterRenderer.color = invalidInputHighlightColor;
            }
        }
        else
        {
            if (unitOnTile != null && unitOnTile.unit.owner == CombatManager.currentTurnEmperor && !unitOnTile.unit.combatTurnDone)
            {
                highlightFilterRenderer.color = validInputHighlightColor;
            }
            else if (unitOnTile != null && unitOnTile.unit.owner == CombatManager.currentTurnEmperor && unitOnTile.unit.combatTurnDone)
            {
                highlightFilterRenderer.color = invalidInputHighlightColor;
            }
            else
            {
                highlightFilterRenderer.color = mouseOverHighlightColor;
            }
        }
    }

    private void OnMouseExit()
    {
        highlightFilter.SetActive(false);
    }

    private void OnMouseDown()
    {
        clickAndHoldTimer = Time.time;
        CameraMovement.Clicked();
    }

    private void OnMouseDrag()
    {
        CameraMovement.Dragged();
    }

    /// <summary>
    /// Worked case: a press at 10.0 s and a release at 10.2 s give 10.0 &gt; 9.95, so it counts as
    /// a click. A release at 10.4 s gives 10.0 &gt; 10.15, which is false, so it is ignored as the
    /// end of a drag. Clicks on AI turns are also ignored.
    /// </summary>
    private void OnMouseUp()
    {
        if (clickAndHoldTimer > Time.time - 0.25f && CombatManager.currentTurnEmperor.isAI == false)
        {
            if (CombatManager.selectedUnit == null && unitOnTile != null && unitOnTile.unit.owner == CombatManager.currentTurnEmperor && !unitOnTile.unit.combatTurnDone)
            {
                CombatManager.SelectUnit(unitOnTile.unit);
            }
            else if (CombatManager.selectedUnit != null && unitOnTile != null && CombatManager.selectedUnit == unitOnTile.unit)
            {
                CombatManager.UnselectUnit();
            }
            else if (CombatManager.selectedUnit != null && unitOnTile == null && isPassable && TileIsAdjacentToSelectedUnit() && CombatManager.selectedUnit.currentMove > 0)
            {
                // The move goes one step only, because the target must be adjacent.
                CombatManager.selectedUnit.unitMono.MoveToTile(this);
            }
            else if (CombatManager.selectedUnit != null && unitOnTile != null && CombatManager.selectedUnit.owner != unitOnTile.unit.owner)
            {
                if (TileIsAdjacentToSelectedUnit() || (TileIsInsideAttackRangeOfSelectedUnit() && CombatManager.selectedUnit.currentAmmo > 0))
                {
                    if (CombatManager.selectedUnit.currentAttacksPerTurn > 0)
                    {
                        // Adjacency is tested before range, so a ranged unit next to its target
                        // makes a melee attack. Ammo matters only for targets that are not
                        // adjacent.
                        if (TileIsAdjacentToSelectedUnit())
                        {
                            CombatManager.selectedUnit.unitMono.MeleeAttack(unitOnTile);
                        }
                        else
                        {
                            CombatManager.selectedUnit.unitMono.RangedAttack(unitOnTile);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// This is a Chebyshev distance of at most 1, so diagonals count. For example, a unit at (3,4)
    /// and a tile at (4,5) give distances of 1 and 1, so the tile is adjacent. The unit's own tile
    /// also counts.
    /// </summary>
    private bool TileIsAdjacentToSelectedUnit()
    {
        if (CombatManager.selectedUnit != null)
        {
            int xDistance = (int)Mathf.Abs(CombatManager.selectedUnit.currentTile.position.x - position.x);
            int yDistance = (int)Mathf.Abs(CombatManager.selectedUnit.currentTile.position.y - position.y);
            if (xDistance == 0 || xDistance == 1)
            {
                if (yDistance == 0 || yDistance == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Chebyshev distance of at most the selected unit's attackRange, measured as in
    /// TileIsAdjacentToSelectedUnit.
    /// </summary>
    private bool TileIsInsideAttackRangeOfSelectedUnit()
    {
        if (CombatManager.selectedUnit != null)
        {
            int xDistance = (int)Mathf.Abs(CombatManager.selectedUnit.currentTile.position.x - position.x);
            int yDistance = (int)Mathf.Abs(CombatManager.selectedUnit.currentTile.position.y - position.y);
            // Example with attackRange 3 and a unit at (2,2): a tile at (5,0) gives distances of 3
            // and 2, so it is inside the range. A tile at (6,2) gives 4 on x, so it is outside.
            if (xDistance <= CombatManager.selectedUnit.attackRange && yDistance <= CombatManager.selectedUnit.attackRange)
            {
                return true;
            }
        }
        return false;
    }
}

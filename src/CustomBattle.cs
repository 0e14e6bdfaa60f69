/*
 * Runs the custom-battle menu panel. Start keeps a static reference to the panel's GameObject and
 * hides it, and the static Show and Hide methods toggle it from other menus. Starting a battle
 * adds four preset emperors with fixed armies, switches the music and passes the armies to
 * CombatManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomBattle : MonoBehaviour
{
    /// <summary>
    /// Start sets this, and ShowCustomBattle and HideCustomBattle act through it, so Start must run
    /// before either is called.
    /// </summary>
    private static GameObject self;
    
    void Start()
    {
        self = gameObject;
        gameObject.SetActive(false);
    }

    public void ClickedOnBack()
    {
        // This panel is hidden before the main menu is shown, and ShowMainMenu also switches the
        // music back.
        HideCustomBattle();
        MainMenu.ShowMainMenu();
    }

    public void ClickedOnStart()
    {
        HideCustomBattle();

        // The owners below are looked up by index 0 to 3. These indices match these four emperors
        // only if emperorList held no entries before these Adds.
        GameManager.emperorList.Add(new Emperor("Aldric", new Color(0.70f,0.20f,0.75f,1), false));
        GameManager.emperorList.Add(new Emperor("Bob", new Color(1,0,0,1), false));
        GameManager.emperorList.Add(new Emperor("Japan", new Color(0,0,1,1), false));
        GameManager.emperorList.Add(new Emperor("Thief", new Color(0,0,0,1), false));
        
        // The four armies hold ten, ten, six and five units.
        List<Unit> aiUnits = new List<Unit>();
        List<Unit> aiUnits2 = new List<Unit>();
        List<Unit> aiUnits3 = new List<Unit>();
        List<Unit> aiUnits4 = new List<Unit>();

        aiUnits.Add(new Archer());
        aiUnits.Add(new Mercenary());
        aiUnits.Add(new Mercenary());
        aiUnits.Add(new Ninja());
        aiUnits.Add(new Samurai());
        aiUnits.Add(new Soldier());
        aiUnits.Add(new Soldier());
        aiUnits.Add(new Spearman());
        aiUnits.Add(new Thief());
        aiUnits.Add(new Wizard());
        foreach (Unit unit in aiUnits) { unit.owner = GameManager.emperorList[0]; }
        
        aiUnits2.Add(new Soldier());
        aiUnits2.Add(new Soldier());
        aiUnits2.Add(new Soldier());
        aiUnits2.Add(new Mercenary());
        aiUnits2.Add(new Mercenary());
        aiUnits2.Add(new Mercenary());
        aiUnits2.Add(new Mercenary());
        aiUnits2.Add(new Archer());
        aiUnits2.Add(new Archer());
        aiUnits2.Add(new Archer());
        foreach (Unit unit in aiUnits2) { unit.owner = GameManager.emperorList[1]; }

        aiUnits3.Add(new Samurai());
        aiUnits3.Add(new Ninja());
        aiUnits3.Add(new Ninja());
        aiUnits3.Add(new Ninja());
        aiUnits3.Add(new Ninja());
        aiUnits3.Add(new Ninja());
        foreach (Unit unit in aiUnits3) { unit.owner = GameManager.emperorList[2]; }
        
        aiUnits4.Add(new Thief());
        aiUnits4.Add(new Thief());
        aiUnits4.Add(new Thief());
        aiUnits4.Add(new Thief());
        aiUnits4.Add(new Thief());
        foreach (Unit unit in aiUnits4) { unit.owner = GameManager.emperorList[3]; }
        
        MusicManager.SetMusic(MusicClipName.BossBattleOpening);
        // Each army's position in the array matches the emperorList index that set its owners.
        CombatManager.InitCombat(new [] {aiUnits, aiUnits2, aiUnits3, aiUnits4});
    }
    
    public static void ShowCustomBattle()
    {
        MusicManager.SetMusic(MusicClipName.CustomBattle);
        self.SetActive(true);
    }

    public static void HideCustomBattle()
    {
        self.SetActive(false);
    }
}

/*
 * Runs the main menu panel. Start stores a static reference, sets the game state to FirstStart and
 * starts the menu music. The buttons hide the panel to show custom battle, or quit.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private static GameObject self;

    private void Start()
    {
        self = gameObject;
        GameManager.SetState(GameState.FirstStart);
        MusicManager.SetMusic(MusicClipName.MainMenu);
    }
    
    public void ClickedOnExit()
    {
        Application.Quit();
    }

    public void ClickedOnCustomBattle()
    {
        HideMainMenu();
        CustomBattle.ShowCustomBattle();
    }

    public void ClickedOnNewGame()
    {
    }

    public void ClickedOnLoadGame()
    {
    }

    public static void ShowMainMenu()
    {
        MusicManager.SetMusic(MusicClipName.MainMenu);
        self.SetActive(true);
    }

    public static void HideMainMenu()
    {
        self.SetActive(false);
    }
}

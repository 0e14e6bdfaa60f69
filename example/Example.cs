// The start: it does the Unity engine's part on the stand-in in stubs/. It builds the scene, sends
// Start, then runs one frame for each command read from standard input and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Scene objects set by BuildScene and read by Run, Screen and the tests.
    /// </summary>
    public static GameObject music;
    public static GameObject cameraObject;
    public static GameObject mainMenu;
    public static GameObject customBattle;
    /// <summary>
    /// Tile last sent OnMouseEnter and not yet OnMouseExit; Screen reports it.
    /// </summary>
    private static GridTile hoveredTile;

    /// <summary>
    /// Prints one screen before any input and one after each command, and stops when standard input
    /// ends.
    /// </summary>
    public static void Main()
    {
        BuildScene();
        Console.WriteLine(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// The music clips are blank placeholders, three seconds long.
    /// </summary>
    public static void BuildScene()
    {
        music = new GameObject("MusicManager");
        music.AddComponent<AudioSource>();
        // One blank clip per MusicClipName name, in the enum's order, so musicClips[(int)name]
        // holds the clip of that name.
        music.AddComponent<MusicManager>().musicClips = Enum.GetNames(typeof(MusicClipName)).Select(clipName => new AudioClip { name = clipName, length = 3 }).ToArray();
        cameraObject = new GameObject("Camera");
        cameraObject.transform.position = new Vector3(7, 4, -10);
        cameraObject.AddComponent<CameraMovement>();
        mainMenu = new GameObject("MainMenu");
        mainMenu.AddComponent<MainMenu>();
        customBattle = new GameObject("CustomBattle");
        customBattle.AddComponent<CustomBattle>();
        // Start goes out only after all four objects and the clips exist, so any Start can reach
        // the others.
        foreach (GameObject sceneObject in new[] { music, cameraObject, mainMenu, customBattle })
        {
            sceneObject.SendMessage("Start");
        }
    }

    /// <summary>
    /// One command, then one frame: Time.time moves on by 0.1 s and Update is sent.
    /// </summary>
    public static void Run(string line)
    {
        // Runs of spaces collapse. A line that matches no branch, or that names a hidden screen,
        // still runs its frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            // This comes on top of the frame's own 0.1 s, so "wait 3" moves Time.time on by 3.1 in
            // all.
            Time.time += float.Parse(words[1], CultureInfo.InvariantCulture);
        }
        else if (words.Length == 3 && words[0] == "mouse")
        {
            Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
        }
        else if (words.Length == 2 && words[0] == "MainMenu" && mainMenu.activeSelf)
        {
            // The second word is the method name, sent to each component of that object that
            // declares it.
            mainMenu.SendMessage(words[1]);
        }
        else if (words.Length == 2 && words[0] == "CustomBattle" && customBattle.activeSelf)
        {
            customBattle.SendMessage(words[1]);
        }
        else if (words.Length == 2 && Tile(words[0]) is GridTile tile)
        {
            // Enter sets the hovered tile, exit clears it, and any other message keeps it.
            hoveredTile = words[1] == "OnMouseEnter" ? tile : words[1] == "OnMouseExit" ? null : hoveredTile;
            tile.gameObject.SendMessage(words[1]);
        }
        // Only the music object gets Update each frame.
        Time.time += 0.1f;
        music.SendMessage("Update");
    }

    /// <summary>
    /// The tile named "x,y", or null.
    /// </summary>
    public static GridTile Tile(string xy)
    {
        // Before a battle the grid is null, so nothing matches. Otherwise tiles are matched by
        // their position text, so "3,0" finds x 3, y 0.
        foreach (GridTile tile in CombatManager.tiles ?? new GridTile[0, 0])
        {
            if (tile.position.x + "," + tile.position.y == xy)
            {
                return tile;
            }
        }
        return null;
    }

    /// <summary>
    /// Colour of the HighlightFilter child that CombatManager.CreateMap gives each tile.
    /// </summary>
    public static Color Highlight(GridTile tile) => tile.transform.Find("HighlightFilter").GetComponent<SpriteRenderer>().color;

    public static string Screen()
    {
        string screen = $"state {GameManager.gameState}, music {music.GetComponent<AudioSource>().clip.name}, shown:"
            + (mainMenu.activeSelf ? " MainMenu" : "") + (customBattle.activeSelf ? " CustomBattle" : "")
            + $", camera {cameraObject.transform.position}";
        if (CombatManager.tiles == null)
        {
            return screen;
        }
        Unit selected = CombatManager.selectedUnit;
        screen += $"\nturn {CombatManager.currentTurnEmperor.name}, selected "
            + (selected == null ? "none" : $"{Describe(selected)}, move {selected.currentMove}, attacks {selected.currentAttacksPerTurn}, ammo {selected.currentAmmo}");
        // Rows run from the top y down, so the map prints with y growing upward.
        for (int y = CombatManager.tiles.GetLength(1) - 1; y >= 0; y--)
        {
            screen += "\n" + y + " ";
            for (int x = 0; x < CombatManager.tiles.GetLength(0); x++)
            {
                GridTile tile = CombatManager.tiles[x, y];
                // An occupied cell shows its owner's emperorList index, and a free one shows the
                // first letter of its tile class.
                screen += " " + (tile.unitOnTile != null ? GameManager.emperorList.IndexOf(tile.unitOnTile.unit.owner).ToString() : tile.GetType().Name.Substring(0, 1));
            }
        }
        // Labels for x 0 to 14, each written as its last digit.
        screen += "\nx  0 1 2 3 4 5 6 7 8 9 0 1 2 3 4";
        if (hoveredTile != null)
        {
            screen += "\nhover " + (hoveredTile.unitOnTile == null ? $"{hoveredTile.position.x},{hoveredTile.position.y}: no unit" : Describe(hoveredTile.unitOnTile.unit))
                + ", highlight " + Highlight(hoveredTile);
        }
        return screen;
    }

    private static string Describe(Unit unit) => $"{unit.GetType().Name} of {unit.owner.name} at {unit.currentTile.position.x},{unit.currentTile.position.y}, health {unit.health}";
}

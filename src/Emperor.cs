/*
 * Holds an emperor's name, unit colour and whether the computer plays it.
 */
using UnityEngine;

public class Emperor
{
    public string name;
    public Color color;
    public bool isAI;

    public Emperor(string name, Color color, bool isAI)
    {
        this.name = name;
        this.color = color;
        this.isAI = isAI;
    }
}

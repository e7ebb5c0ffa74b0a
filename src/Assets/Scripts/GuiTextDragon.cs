/*
 * Draws three fixed help labels on screen on every GUI pass, stacked 20 pixels apart down the
 * top-left corner.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiTextDragon : MonoBehaviour
{
    public virtual void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 300, 20), "Use the WASD keys  to move");
        GUI.Label(new Rect(10, 30, 300, 20), "Hold 'Shift' to run");
        GUI.Label(new Rect(10, 50, 300, 20), "Press the keys 1-9 to test extra animations");
    }

    public virtual void Main()
    {
    }
}

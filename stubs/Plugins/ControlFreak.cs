// Stand-in for the Control Freak touch-input plug-in (CFInput, TouchController, TouchableControl).
// It is not the plug-in's code: buttons and axes are what the host pressed for this frame, and a
// touchable control only remembers whether it and its GUI are on.
using UnityEngine;

public static class CFInput
{
    public static bool GetButtonDown(string name) { return World.buttons.Contains(name); }
    public static float GetAxis(string name) { return World.axes.TryGetValue(name, out float v) ? v : 0; }
}

public class TouchableControl
{
    bool on = true;
    public bool guiOn = true;

    public void Enable(bool skipAnim = false) { on = true; }
    public void Disable() { on = false; }
    public bool Enabled() { return on; }
    public void EnableGUI() { guiOn = true; }
    public void DisableGUI() { guiOn = false; }
}

public class TouchController : MonoBehaviour
{
    public TouchableControl[] touchZones;
    public TouchableControl[] sticks;
}

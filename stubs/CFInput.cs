// Stand-in for the touch-input asset's CFInput: the touch buttons that the host holds down.
using System.Collections.Generic;

public static class CFInput
{
    internal static readonly HashSet<string> held = new HashSet<string>();

    public static bool GetButton(string name) => held.Contains(name);

    /// <summary>The host's side: holds a touch button down or lets it go.</summary>
    public static void SetButton(string name, bool down)
    {
        if (down) held.Add(name); else held.Remove(name);
    }
}

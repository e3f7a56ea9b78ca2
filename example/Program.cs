using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads lines of FRAMES H V [KEY MOUSEX MOUSEY], runs that many frames with the axes held and
/// the key going down in the first of them, and prints the state after each line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        World world = new World();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            KeyCode key = KeyCode.None;
            float x = 0, y = 0;
            if (w.Length != 3 && w.Length != 6 || !int.TryParse(w[0], out int frames)
                || !float.TryParse(w[1], out float h) || !float.TryParse(w[2], out float v)
                || w.Length == 6 && (!Enum.TryParse(w[3], true, out key) || !float.TryParse(w[4], out x) || !float.TryParse(w[5], out y)))
            {
                Console.WriteLine($"skipped \"{line}\": expected FRAMES H V [KEY MOUSEX MOUSEY]");
                continue;
            }
            Input.SetAxis("Horizontal", h);
            Input.SetAxis("Vertical", v);
            Input.PressKey(key);
            Input.mousePosition = new Vector3(x, y, 0);
            world.Run(frames);
            Console.WriteLine(world.State());
        }
    }
}

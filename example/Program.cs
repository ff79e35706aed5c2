// The host's part, as Unity's player loop: one PelvomexManager, and one frame per line of standard
// input. A line names the frame's key events, e.g. "down JoystickButton14 up JoystickButton4".
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvomex;
using UnityEngine;

var manager = new PelvomexManager();
(string Name, int Slot)[] slots =
{
    ("A", PelvomexManager.KEYCODE_BUTTON_A), ("B", PelvomexManager.KEYCODE_BUTTON_B),
    ("X", PelvomexManager.KEYCODE_BUTTON_X), ("Y", PelvomexManager.KEYCODE_BUTTON_Y),
    ("L1", PelvomexManager.KEYCODE_BUTTON_L1), ("R1", PelvomexManager.KEYCODE_BUTTON_R1),
    ("L2", PelvomexManager.KEYCODE_BUTTON_L2), ("R2", PelvomexManager.KEYCODE_BUTTON_R2),
    ("START", PelvomexManager.KEYCODE_BUTTON_START), ("UP", PelvomexManager.KEYCODE_UP),
    ("RIGHT", PelvomexManager.KEYCODE_RIGHT), ("DOWN", PelvomexManager.KEYCODE_DOWN),
    ("LEFT", PelvomexManager.KEYCODE_LEFT),
};
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var down = new List<KeyCode>();
    var up = new List<KeyCode>();
    try
    {
        if (words.Length % 2 != 0)
            throw new FormatException("expected pairs of down or up and a key");
        for (int i = 0; i < words.Length; i += 2)
        {
            if (!Enum.TryParse(words[i + 1], out KeyCode key) || !Enum.IsDefined(key))
                throw new FormatException("unknown key " + words[i + 1]);
            (words[i] == "down" ? down : words[i] == "up" ? up : throw new FormatException("expected down or up, not " + words[i])).Add(key);
        }
    }
    catch (FormatException e)
    {
        Console.WriteLine($"cannot read \"{line}\": {e.Message}");
        continue;
    }
    Input.SetFrame(down, up);
    manager.Update();
    Console.WriteLine("keyArray    " + string.Join(" ", slots.Select(s => s.Name + "=" + PelvomexManager.keyArray[s.Slot])));
    Console.WriteLine("prekeyArray " + string.Join(" ", slots.Select(s => s.Name + "=" + PelvomexManager.prekeyArray[s.Slot])));
}

// The host's part, as Unity's player loop: one PelvomexManager, and one frame per line of standard
// input. A line names the frame's key events, e.g. "down JoystickButton14 up JoystickButton4", or a
// call that the game makes into the plug-in in that frame, e.g. "_setSpeed 1 0.5,1 2,3".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pelvomex;
using UnityEngine;

// Reads standard input one line at a time and turns each line either into sets of keys pressed and
// released or into one plug-in call, then runs one manager Update. After a key frame it prints
// every named slot of keyArray and prekeyArray. After a call frame it prints nothing. A line that
// cannot be parsed is reported and skipped. The invariant culture makes numbers such as 0.5 parse
// with a point whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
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
    // A call line still runs a frame, with down and up left empty, so no key changes in it.
    bool call = words.Length > 0 && words[0].StartsWith('_');
    try
    {
        // A call line holding only a name passes an empty argument array, which matches only the
        // zero-argument case.
        if (call)
            Call(words[0], words[1..]);
        else if (words.Length % 2 != 0)
            throw new FormatException("expected pairs of down or up and a key");
        else for (int i = 0; i < words.Length; i += 2)
        {
            // TryParse also accepts numbers, and IsDefined then rejects any value with no named
            // key, such as "99".
            if (!Enum.TryParse(words[i + 1], out KeyCode key) || !Enum.IsDefined(key))
                throw new FormatException("unknown key " + words[i + 1]);
            (words[i] == "down" ? down : words[i] == "up" ? up : throw new FormatException("expected down or up, not " + words[i])).Add(key);
        }
    }
    catch (Exception e) when (e is FormatException or OverflowException)
    {
        // continue skips SetFrame and Update, so a bad line uses up no frame.
        Console.WriteLine($"cannot read \"{line}\": {e.Message}");
        continue;
    }
    // SetFrame replaces both sets, so a key counts as down or up only in the frame whose line
    // names it.
    Input.SetFrame(down, up);
    manager.Update();
    if (call)
        continue;
    Console.WriteLine("keyArray    " + string.Join(" ", slots.Select(s => s.Name + "=" + PelvomexManager.keyArray[s.Slot])));
    Console.WriteLine("prekeyArray " + string.Join(" ", slots.Select(s => s.Name + "=" + PelvomexManager.prekeyArray[s.Slot])));
}

// Calls the PelvomexManager_IOS method of that name whose parameters fit the arguments: an array is
// written as comma-separated values, so _setSpeed takes arrays when its speed has a comma.
static void Call(string name, string[] a)
{
    // Splits on commas, so "0.5,1" gives [0.5, 1]; an empty item such as in "1,,2" throws
    // FormatException, which the loop reports.
    float[] Floats(string list) => list.Split(',').Select(float.Parse).ToArray();
    // The name and argument count together pick the overload. A number too large for int or long
    // throws OverflowException, which the loop also catches.
    switch (name, a.Length)
    {
        case ("_setPoseState", 7): PelvomexManager_IOS._setPoseState(int.Parse(a[0]), float.Parse(a[1]), float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4]), float.Parse(a[5]), float.Parse(a[6])); break;
        case ("_startEvent", 3): PelvomexManager_IOS._startEvent(int.Parse(a[0]), int.Parse(a[1]), float.Parse(a[2])); break;
        case ("_startEvent", 4): PelvomexManager_IOS._startEvent(int.Parse(a[0]), int.Parse(a[1]), Floats(a[2]), float.Parse(a[3])); break;
        case ("_endEvent", 2): PelvomexManager_IOS._endEvent(int.Parse(a[0]), int.Parse(a[1])); break;
        // This guarded case must stay before the plain one. "_setSpeed 1 0.5,1 2,3" passes [0.5,
        // 1] and [2, 3]. Only a[1] is checked, so a third argument without a comma becomes a
        // one-element array.
        case ("_setSpeed", 3) when a[1].Contains(','): PelvomexManager_IOS._setSpeed(int.Parse(a[0]), Floats(a[1]), Floats(a[2])); break;
        case ("_setSpeed", 3): PelvomexManager_IOS._setSpeed(int.Parse(a[0]), float.Parse(a[1]), float.Parse(a[2])); break;
        case ("_startMotor", 3): PelvomexManager_IOS._startMotor(int.Parse(a[0]), int.Parse(a[1]), long.Parse(a[2])); break;
        case ("_stopMotor", 2): PelvomexManager_IOS._stopMotor(int.Parse(a[0]), int.Parse(a[1])); break;
        case ("_syncFeedbackOnce", 0): PelvomexManager_IOS._syncFeedbackOnce(); break;
        default: throw new FormatException($"no call {name} with {a.Length} arguments");
    }
}

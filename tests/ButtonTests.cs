/*
 * Presses and then releases each of the thirteen mapped joystick buttons through Input, calling
 * Update once per frame, and checks that only the matching slot of the static keyArray and
 * prekeyArray changes.
 */
using System;
using System.Linq;
using Pelvomex;
using UnityEngine;
using Xunit;

public class ButtonTests
{
    [Fact]
    public void PressThenReleaseWritesOnlyThatButtonsSlots()
    {
        var manager = new PelvomexManager();
        var mappings = new (KeyCode Key, int Slot)[]
        {
            (KeyCode.JoystickButton14, PelvomexManager.KEYCODE_BUTTON_A), (KeyCode.JoystickButton13, PelvomexManager.KEYCODE_BUTTON_B),
            (KeyCode.JoystickButton15, PelvomexManager.KEYCODE_BUTTON_X), (KeyCode.JoystickButton12, PelvomexManager.KEYCODE_BUTTON_Y),
            (KeyCode.JoystickButton8, PelvomexManager.KEYCODE_BUTTON_L1), (KeyCode.JoystickButton9, PelvomexManager.KEYCODE_BUTTON_R1),
            (KeyCode.JoystickButton10, PelvomexManager.KEYCODE_BUTTON_L2), (KeyCode.JoystickButton11, PelvomexManager.KEYCODE_BUTTON_R2),
            (KeyCode.JoystickButton0, PelvomexManager.KEYCODE_BUTTON_START), (KeyCode.JoystickButton4, PelvomexManager.KEYCODE_UP),
            (KeyCode.JoystickButton5, PelvomexManager.KEYCODE_RIGHT), (KeyCode.JoystickButton6, PelvomexManager.KEYCODE_DOWN),
            (KeyCode.JoystickButton7, PelvomexManager.KEYCODE_LEFT),
        };
        // Builds the 13-slot array the test expects: every slot is true except index at, so
        // Only(2, false) gives false at X and true elsewhere.
        bool[] Only(int at, bool value) => Enumerable.Range(0, 13).Select(i => i == at ? value : true).ToArray();
        foreach (var (key, slot) in mappings)
        {
            Input.SetFrame(new[] { key }, new KeyCode[0]);
            manager.Update();
            Assert.Equal(Only(slot, false), PelvomexManager.keyArray);
            // A press is expected to leave prekeyArray all true.
            Assert.Equal(Only(slot, true), PelvomexManager.prekeyArray);

            Input.SetFrame(new KeyCode[0], new[] { key });
            manager.Update();
            Assert.Equal(Only(slot, true), PelvomexManager.keyArray);
            Assert.Equal(Only(slot, false), PelvomexManager.prekeyArray);
            // The arrays are static, so the false slot in prekeyArray would carry into the next
            // button's press check; the release has already restored keyArray.
            Array.Fill(PelvomexManager.prekeyArray, true);
        }
    }
}

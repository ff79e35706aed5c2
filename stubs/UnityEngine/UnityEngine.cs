// Stand-in for the Unity engine, which is not rebuilt here: only the KeyCode values, Input calls and
// MonoBehaviour that the project uses, and SetFrame, through which the host's part says which keys
// went down and which went up in the current frame.
using System.Collections.Generic;
namespace UnityEngine
{
    public enum KeyCode
    {
        JoystickButton0, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7,
        JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
        JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15
    }

    public class MonoBehaviour
    {
    }

    public static class Input
    {
        private static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        // Stand-in only: the keys that went down and up in the frame that starts now.
        public static void SetFrame(IEnumerable<KeyCode> wentDown, IEnumerable<KeyCode> wentUp)
        {
            down = new HashSet<KeyCode>(wentDown);
            up = new HashSet<KeyCode>(wentUp);
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }
}

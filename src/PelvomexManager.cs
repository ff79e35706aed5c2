using System.Linq;
using UnityEngine;
namespace Pelvomex
{
    /// <summary>
    /// Holds the gamepad state that PelvomexManager_IOS.update() writes: one slot per KEYCODE_
    /// constant, false while the button is down and true while it is up, so every slot starts true.
    /// </summary>
    public class PelvomexManager : MonoBehaviour
    {
        public const int KEYCODE_BUTTON_A = 0;
        public const int KEYCODE_BUTTON_B = 1;
        public const int KEYCODE_BUTTON_X = 2;
        public const int KEYCODE_BUTTON_Y = 3;
        public const int KEYCODE_BUTTON_L1 = 4;
        public const int KEYCODE_BUTTON_R1 = 5;
        public const int KEYCODE_BUTTON_L2 = 6;
        public const int KEYCODE_BUTTON_R2 = 7;
        public const int KEYCODE_BUTTON_START = 8;
        public const int KEYCODE_UP = 9;
        public const int KEYCODE_DOWN = 10;
        public const int KEYCODE_LEFT = 11;
        public const int KEYCODE_RIGHT = 12;

        public static bool[] keyArray = Enumerable.Repeat(true, 13).ToArray();
        public static bool[] prekeyArray = Enumerable.Repeat(true, 13).ToArray();

        //Unity calls this once per frame on its main thread.
        public void Update()
        {
            PelvomexManager_IOS.update();
        }
    }
}

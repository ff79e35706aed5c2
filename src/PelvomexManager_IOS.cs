/*
 * Declares C# entry points for native haptic functions linked into the iOS player. On each call to
 * update, it also copies controller button transitions into PelvomexManager's shared keyArray and
 * prekeyArray. The "__Internal" library name binds each DllImport to a symbol compiled into the
 * app binary itself, so a call fails at run time if the native side lacks that exact EntryPoint.
 * Haptic calls go straight to native code with no state kept here. Button state flows one way:
 * IOSKeyCode reads Unity Input events and writes them into PelvomexManager's arrays, where other
 * code reads them.
 */
using UnityEngine;
using System.Runtime.InteropServices;
namespace Pelvomex
{
    /// <summary>
    /// All members are static and the class holds no fields, so it is never instantiated; button
    /// state lives in PelvomexManager instead.
    /// </summary>
    public class PelvomexManager_IOS
    {
        //set position data
        [DllImport("__Internal", EntryPoint = "_setPoseState")]
        public static extern void _setPoseState(int feedback_player, float feedback_x, float feedback_y, float feedback_z, float feedback_yaw, float feedback_roll, float feedback_pitch);

        //trigger a haptic.
        [DllImport("__Internal", EntryPoint = "_startEvent")]
        public static extern void _startEvent(int feedback_player, int feedback_id, float feedback_strength);

        //trigger a haptic.
        [DllImport("__Internal", EntryPoint = "_startEventAxis")]
        public static extern void _startEvent(int feedback_player, int feedback_id, float[] feedback_axis, float feedback_strength);

        //set speed
        [DllImport("__Internal", EntryPoint = "_setSpeed")]
        public static extern void _setSpeed(int feedback_player, float feedback_speed, float feedback_gspeed);

        /// <summary>
        /// Its native entry point is its own, apart from the float overload above. Each array goes across
        /// as a pointer to its first element with no length, so the native side decides how many
        /// elements it reads.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "_setSpeeds")]
        public static extern void _setSpeed(int feedback_player, float[] feedback_speed, float[] feedback_gspeed);

        //stop motor.
        [DllImport("__Internal", EntryPoint = "_stopMotor")]
        public static extern void _stopMotor(int feedback_playerOrder, int feedback_pos);

        //start haptics
        [DllImport("__Internal", EntryPoint = "_startMotor")]
        public static extern void _startMotor(int feedback_playerOrder, int feedback_pos, long feedback_duration);

        //stop haptic.
        [DllImport("__Internal", EntryPoint = "_endEvent")]
        public static extern void _endEvent(int feedback_player, int feedback_id);

        /// <summary>
        /// Unlike the other imports it takes no player index or other arguments, so whatever it
        /// acts on is chosen entirely on the native side.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "_syncFeedbackOnce")]
        public static extern void _syncFeedbackOnce();

        /// <summary>
        /// Meant to run once per frame: Input.GetKeyDown and GetKeyUp report a transition only
        /// during the frame it happens, so a frame without this call loses that press or release
        /// for good.
        /// </summary>
        public static void update()
        {
            // A second call within the same frame sees the same events again and copies the
            // already-updated keyArray value into prekeyArray, so both slots end up equal for any
            // button that had an event that frame.
            IOSKeyCode();
        }

        /// <summary>
        /// Each button's two slots change only when that button has an event. prekeyArray therefore
        /// holds the value before the last event for that button, not the value from the previous
        /// frame. The PelvomexManager KEYCODE_ constants must be valid indices into both arrays.
        /// </summary>
        private static void IOSKeyCode()
        {
            // Each button block tests GetKeyDown first and GetKeyUp only in the else branch, so
            // when a press and a release land in the same frame only the press is written and that
            // slot holds false.
            if (Input.GetKeyDown(KeyCode.JoystickButton14))
            {
                // The old value must be copied before the next line overwrites it; with the two
                // lines swapped, prekeyArray would always equal keyArray after an event.
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_A] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_A];
                // A press stores false and a release stores true, so after a press and before its
                // release keyArray[KEYCODE_BUTTON_A] reads false.
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_A] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton14))
            {
                // Worked example: with keyArray[A] true, a press sets prekeyArray[A] to true and
                // keyArray[A] to false; the following release sets prekeyArray[A] to false and
                // keyArray[A] to true.
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_A] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_A];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_A] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton13))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_B] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_B];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_B] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton13))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_B] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_B];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_B] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton15))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_X] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_X];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_X] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton15))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_X] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_X];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_X] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton12))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_Y] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_Y];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_Y] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton12))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_Y] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_Y];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_Y] = true;
            }

            // The L1, R1, L2 and R2 blocks map JoystickButton8 through JoystickButton11 in that
            // order, using the same copy-then-write steps as the face buttons above.
            if (Input.GetKeyDown(KeyCode.JoystickButton8))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_L1] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L1];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L1] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton8))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_L1] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L1];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L1] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton9))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_R1] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R1];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R1] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton9))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_R1] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R1];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R1] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton10))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_L2] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L2];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L2] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton10))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_L2] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L2];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_L2] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton11))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_R2] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R2];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R2] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton11))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_R2] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R2];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_R2] = true;
            }

            // Buttons not tested anywhere in this method never change either array through this
            // code.
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_START] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_START];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_START] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton0))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_BUTTON_START] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_START];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_BUTTON_START] = true;
            }

            // The directional entries come from JoystickButton4 to JoystickButton7, with 4 for up,
            // 5 for right, 6 for down and 7 for left, so the code order up, down, left, right does
            // not follow the button numbers.
            if (Input.GetKeyDown(KeyCode.JoystickButton4))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_UP] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_UP];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_UP] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton4))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_UP] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_UP];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_UP] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton6))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_DOWN] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_DOWN];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_DOWN] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton6))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_DOWN] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_DOWN];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_DOWN] = true;
            }
            if (Input.GetKeyDown(KeyCode.JoystickButton7))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_LEFT] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_LEFT];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_LEFT] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton7))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_LEFT] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_LEFT];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_LEFT] = true;
            }
            // A new mapping needs both the Down and Up branches, since a block with only one would
            // leave its keyArray slot fixed after the first event.
            if (Input.GetKeyDown(KeyCode.JoystickButton5))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_RIGHT] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_RIGHT];
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_RIGHT] = false;
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton5))
            {
                PelvomexManager.prekeyArray[PelvomexManager.KEYCODE_RIGHT] = PelvomexManager.keyArray[PelvomexManager.KEYCODE_RIGHT];
                // Nothing in this method resets either array, so each slot keeps its value across
                // frames until that button's next event.
                PelvomexManager.keyArray[PelvomexManager.KEYCODE_RIGHT] = true;
            }
        }
    }
}

// Part of the stand-in for Managed DirectX's DirectInput: the name of each input object, by its
// offset in the device's data format, that Device.GetObjectInformation answers.
using System.Collections.Generic;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Readable names of the keyboard keys, mouse inputs and joystick inputs, by offset.
    /// </summary>
    internal static class ObjectNames
    {
        /// <summary>
        /// These are fixed English names in this stub, while DirectInput takes object names from
        /// the system and the device's driver, so the real names can differ in wording and in
        /// language.
        /// </summary>
        private static Dictionary<int, string> key_names = KeyNames();

        /// <summary>
        /// The name of the input at this offset on a device of this type, or null where the
        /// device has none.
        /// </summary>
        public static string Find(DeviceType device_type, int offset)
        {
            string name = null;
            if (device_type == DeviceType.Keyboard)
            {
                key_names.TryGetValue(offset, out name);
            }
            else if (device_type == DeviceType.Mouse)
            {
                name = MouseName(offset);
            }
            else
            {
                name = JoystickName(offset);
            }
            return name;
        }

        private static string MouseName(int offset)
        {
            switch ((MouseOffset)offset)
            {
                case MouseOffset.X:
                    return "X Axis";
                case MouseOffset.Y:
                    return "Y Axis";
                case MouseOffset.Z:
                    return "Wheel";
                case MouseOffset.Button0:
                    return "Left Button";
                case MouseOffset.Button1:
                    return "Right Button";
                case MouseOffset.Button2:
                    return "Middle Button";
            }
            // Buttons 4 to 8.
            if (offset > (int)MouseOffset.Button2 && offset <= (int)MouseOffset.Button7)
            {
                return "Button " + (offset - (int)MouseOffset.Button0 + 1);
            }
            return null;
        }

        private static string JoystickName(int offset)
        {
            switch ((JoystickOffset)offset)
            {
                case JoystickOffset.X:
                    return "X Axis";
                case JoystickOffset.Y:
                    return "Y Axis";
                case JoystickOffset.Z:
                    return "Z Axis";
                case JoystickOffset.Rx:
                    return "X Rotation";
                case JoystickOffset.Ry:
                    return "Y Rotation";
                case JoystickOffset.Rz:
                    return "Z Rotation";
                case JoystickOffset.Slider0:
                    return "Slider 1";
                case JoystickOffset.Slider1:
                    return "Slider 2";
                case JoystickOffset.PointOfView0:
                    return "POV 1";
                case JoystickOffset.PointOfView1:
                    return "POV 2";
                case JoystickOffset.PointOfView2:
                    return "POV 3";
                case JoystickOffset.PointOfView3:
                    return "POV 4";
            }
            // Buttons are numbered from 1, as the player sees them.
            if (offset >= (int)JoystickOffset.Button0 && offset <= (int)JoystickOffset.Button31)
            {
                return "Button " + (offset - (int)JoystickOffset.Button0 + 1);
            }
            return null;
        }

        private static Dictionary<int, string> KeyNames()
        {
            Dictionary<int, string> names = new Dictionary<int, string>();
            names[(int)Key.Escape] = "Esc";
            names[(int)Key.D1] = "1";
            names[(int)Key.D2] = "2";
            names[(int)Key.D3] = "3";
            names[(int)Key.D4] = "4";
            names[(int)Key.D5] = "5";
            names[(int)Key.D6] = "6";
            names[(int)Key.D7] = "7";
            names[(int)Key.D8] = "8";
            names[(int)Key.D9] = "9";
            names[(int)Key.D0] = "0";
            names[(int)Key.Minus] = "-";
            names[(int)Key.Equals] = "=";
            names[(int)Key.BackSpace] = "Backspace";
            names[(int)Key.Tab] = "Tab";
            names[(int)Key.Q] = "Q";
            names[(int)Key.W] = "W";
            names[(int)Key.E] = "E";
            names[(int)Key.R] = "R";
            names[(int)Key.T] = "T";
            names[(int)Key.Y] = "Y";
            names[(int)Key.U] = "U";
            names[(int)Key.I] = "I";
            names[(int)Key.O] = "O";
            names[(int)Key.P] = "P";
            names[(int)Key.LeftBracket] = "[";
            names[(int)Key.RightBracket] = "]";
            names[(int)Key.Return] = "Enter";
            names[(int)Key.LeftControl] = "Left Ctrl";
            names[(int)Key.A] = "A";
            names[(int)Key.S] = "S";
            names[(int)Key.D] = "D";
            names[(int)Key.F] = "F";
            names[(int)Key.G] = "G";
            names[(int)Key.H] = "H";
            names[(int)Key.J] = "J";
            names[(int)Key.K] = "K";
            names[(int)Key.L] = "L";
            names[(int)Key.SemiColon] = ";";
            names[(int)Key.Apostrophe] = "'";
            names[(int)Key.Grave] = "`";
            names[(int)Key.LeftShift] = "Left Shift";
            names[(int)Key.BackSlash] = "\\";
            names[(int)Key.Z] = "Z";
            names[(int)Key.X] = "X";
            names[(int)Key.C] = "C";
            names[(int)Key.V] = "V";
            names[(int)Key.B] = "B";
            names[(int)Key.N] = "N";
            names[(int)Key.M] = "M";
            names[(int)Key.Comma] = ",";
            names[(int)Key.Period] = ".";
            names[(int)Key.Slash] = "/";
            names[(int)Key.RightShift] = "Right Shift";
            names[(int)Key.NumPadStar] = "Num *";
            names[(int)Key.LeftAlt] = "Left Alt";
            names[(int)Key.Space] = "Space";
            names[(int)Key.CapsLock] = "Caps Lock";
            names[(int)Key.F1] = "F1";
            names[(int)Key.F2] = "F2";
            names[(int)Key.F3] = "F3";
            names[(int)Key.F4] = "F4";
            names[(int)Key.F5] = "F5";
            names[(int)Key.F6] = "F6";
            names[(int)Key.F7] = "F7";
            names[(int)Key.F8] = "F8";
            names[(int)Key.F9] = "F9";
            names[(int)Key.F10] = "F10";
            names[(int)Key.NumLock] = "Num Lock";
            names[(int)Key.Scroll] = "Scroll Lock";
            names[(int)Key.NumPad7] = "Num 7";
            names[(int)Key.NumPad8] = "Num 8";
            names[(int)Key.NumPad9] = "Num 9";
            names[(int)Key.NumPadMinus] = "Num -";
            names[(int)Key.NumPad4] = "Num 4";
            names[(int)Key.NumPad5] = "Num 5";
            names[(int)Key.NumPad6] = "Num 6";
            names[(int)Key.NumPadPlus] = "Num +";
            names[(int)Key.NumPad1] = "Num 1";
            names[(int)Key.NumPad2] = "Num 2";
            names[(int)Key.NumPad3] = "Num 3";
            names[(int)Key.NumPad0] = "Num 0";
            names[(int)Key.NumPadPeriod] = "Num .";
            names[(int)Key.F11] = "F11";
            names[(int)Key.F12] = "F12";
            names[(int)Key.NumPadEnter] = "Num Enter";
            names[(int)Key.RightControl] = "Right Ctrl";
            names[(int)Key.NumPadSlash] = "Num /";
            names[(int)Key.SysRq] = "Print Screen";
            names[(int)Key.RightAlt] = "Right Alt";
            names[(int)Key.Pause] = "Pause";
            names[(int)Key.Home] = "Home";
            names[(int)Key.UpArrow] = "Up";
            names[(int)Key.PageUp] = "Page Up";
            names[(int)Key.LeftArrow] = "Left";
            names[(int)Key.RightArrow] = "Right";
            names[(int)Key.End] = "End";
            names[(int)Key.DownArrow] = "Down";
            names[(int)Key.PageDown] = "Page Down";
            names[(int)Key.Insert] = "Insert";
            names[(int)Key.Delete] = "Delete";
            names[(int)Key.LeftWindows] = "Left Windows";
            names[(int)Key.RightWindows] = "Right Windows";
            names[(int)Key.Apps] = "Application";
            return names;
        }
    }
}

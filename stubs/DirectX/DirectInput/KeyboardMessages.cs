// Part of the stand-in for Managed DirectX's DirectInput: the keyboard as seen in the key
// messages of the program's own windows, read through a Windows Forms message filter.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Follows the keys that go down and up in the program's windows, from the thread that
    /// creates it, and tells at each poll which keys are down.
    /// </summary>
    internal class KeyboardMessages : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        private static Dictionary<int, Key> virtual_keys = VirtualKeys();
        private static Dictionary<int, Key> x_key_codes = XKeyCodes();

        private object lock_object = new object();
        private bool[] keys_down = new bool[256];
        private bool[] keys_pressed = new bool[256];
        private bool was_active;

        /// <summary>
        /// Starts following the key messages of the calling thread's windows.
        /// </summary>
        public KeyboardMessages()
        {
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Notes a key going down or up; the message always goes on to its window.
        /// </summary>
        public bool PreFilterMessage(ref Message message)
        {
            bool down = message.Msg == WM_KEYDOWN || message.Msg == WM_SYSKEYDOWN;
            bool up = message.Msg == WM_KEYUP || message.Msg == WM_SYSKEYUP;
            if (!down && !up)
            {
                return false;
            }
            // WParam holds the virtual key; Mono puts the X key code in bits 16 to 23 of LParam.
            int virtual_key = (int)(message.WParam.ToInt64() & 0xFF);
            int key_code = (int)((message.LParam.ToInt64() >> 16) & 0xFF);
            Key key;
            if (!x_key_codes.TryGetValue((virtual_key << 8) | key_code, out key) && !virtual_keys.TryGetValue(virtual_key, out key))
            {
                return false;
            }
            lock (lock_object)
            {
                keys_down[(int)key] = down;
                if (down)
                {
                    keys_pressed[(int)key] = true;
                }
            }
            return false;
        }

        /// <summary>
        /// The keys down now, and those pressed and released since the previous poll, so a quick
        /// tap is not lost.
        /// </summary>
        public Key[] Poll()
        {
            List<Key> keys = new List<Key>();
            lock (lock_object)
            {
                // The key ups of keys held while the program loses the focus go to another
                // program, so nothing counts as held once the program's windows are left.
                bool active = Form.ActiveForm != null;
                if (was_active && !active)
                {
                    Array.Clear(keys_down, 0, keys_down.Length);
                }
                was_active = active;

                for (int i = 0; i < keys_down.Length; i++)
                {
                    if (keys_down[i] || keys_pressed[i])
                    {
                        keys.Add((Key)i);
                    }
                    keys_pressed[i] = false;
                }
            }
            return keys.ToArray();
        }

        /// <summary>
        /// The key of each virtual key, with the left-hand key for Shift, Ctrl and Alt.
        /// </summary>
        private static Dictionary<int, Key> VirtualKeys()
        {
            Dictionary<int, Key> keys = new Dictionary<int, Key>();
            for (char letter = 'A'; letter <= 'Z'; letter++)
            {
                keys[letter] = (Key)Enum.Parse(typeof(Key), letter.ToString());
            }
            for (int digit = 0; digit <= 9; digit++)
            {
                keys['0' + digit] = (Key)Enum.Parse(typeof(Key), "D" + digit);
                keys[0x60 + digit] = (Key)Enum.Parse(typeof(Key), "NumPad" + digit);
            }
            for (int number = 1; number <= 12; number++)
            {
                keys[0x6F + number] = (Key)Enum.Parse(typeof(Key), "F" + number);
            }
            keys[0x08] = Key.BackSpace;
            keys[0x09] = Key.Tab;
            keys[0x0D] = Key.Return;
            keys[0x10] = Key.LeftShift;
            keys[0x11] = Key.LeftControl;
            keys[0x12] = Key.LeftAlt;
            keys[0x13] = Key.Pause;
            keys[0x14] = Key.CapsLock;
            keys[0x1B] = Key.Escape;
            keys[0x20] = Key.Space;
            keys[0x21] = Key.PageUp;
            keys[0x22] = Key.PageDown;
            keys[0x23] = Key.End;
            keys[0x24] = Key.Home;
            keys[0x25] = Key.LeftArrow;
            keys[0x26] = Key.UpArrow;
            keys[0x27] = Key.RightArrow;
            keys[0x28] = Key.DownArrow;
            keys[0x2C] = Key.SysRq;
            keys[0x2D] = Key.Insert;
            keys[0x2E] = Key.Delete;
            keys[0x5B] = Key.LeftWindows;
            keys[0x5C] = Key.RightWindows;
            keys[0x5D] = Key.Apps;
            keys[0x6A] = Key.NumPadStar;
            keys[0x6B] = Key.NumPadPlus;
            keys[0x6D] = Key.NumPadMinus;
            keys[0x6E] = Key.NumPadPeriod;
            keys[0x6F] = Key.NumPadSlash;
            keys[0x90] = Key.NumLock;
            keys[0x91] = Key.Scroll;
            keys[0xBA] = Key.SemiColon;
            keys[0xBB] = Key.Equals;
            keys[0xBC] = Key.Comma;
            keys[0xBD] = Key.Minus;
            keys[0xBE] = Key.Period;
            keys[0xBF] = Key.Slash;
            keys[0xC0] = Key.Grave;
            keys[0xDB] = Key.LeftBracket;
            keys[0xDC] = Key.BackSlash;
            keys[0xDD] = Key.RightBracket;
            keys[0xDE] = Key.Apostrophe;
            return keys;
        }

        /// <summary>
        /// The keys whose virtual key does not tell them apart, by virtual key (high byte) and
        /// the X key code that Mono's X11 driver puts in LParam (low byte): the right-hand Shift,
        /// Ctrl and Alt, the numeric pad's Enter, and the Windows and Application keys, which
        /// come with virtual key 0.
        /// </summary>
        private static Dictionary<int, Key> XKeyCodes()
        {
            Dictionary<int, Key> keys = new Dictionary<int, Key>();
            keys[(0x10 << 8) | 0x3E] = Key.RightShift;
            keys[(0x11 << 8) | 0x69] = Key.RightControl;
            keys[(0x12 << 8) | 0x6C] = Key.RightAlt;
            keys[(0x0D << 8) | 0x68] = Key.NumPadEnter;
            keys[(0x00 << 8) | 0x85] = Key.LeftWindows;
            keys[(0x00 << 8) | 0x86] = Key.RightWindows;
            keys[(0x00 << 8) | 0x87] = Key.Apps;
            return keys;
        }
    }
}

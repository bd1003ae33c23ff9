using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectInput;

namespace PelleVo
{
    /// <summary>
    /// Exposes a DirectInput keyboard: after each Update its state holds one digital entry for
    /// each key down, named and identified by DirectInput's key name, such as DIK_SPACE.
    /// </summary>
    public class KeyboardDevice : DirectInputDevice, InputDevice
    {
        /// <summary>
        /// DirectInput's key names, each with its scan code, which is also the key's offset in
        /// the keyboard data format. A member's name is the input id that bindings store.
        /// </summary>
        internal enum DirectInputKeys
        {
            DIK_ESCAPE = 0x01,
            DIK_1 = 0x02,
            DIK_2 = 0x03,
            DIK_3 = 0x04,
            DIK_4 = 0x05,
            DIK_5 = 0x06,
            DIK_6 = 0x07,
            DIK_7 = 0x08,
            DIK_8 = 0x09,
            DIK_9 = 0x0A,
            DIK_0 = 0x0B,
            DIK_MINUS = 0x0C,
            DIK_EQUALS = 0x0D,
            DIK_BACK = 0x0E,
            DIK_TAB = 0x0F,
            DIK_Q = 0x10,
            DIK_W = 0x11,
            DIK_E = 0x12,
            DIK_R = 0x13,
            DIK_T = 0x14,
            DIK_Y = 0x15,
            DIK_U = 0x16,
            DIK_I = 0x17,
            DIK_O = 0x18,
            DIK_P = 0x19,
            DIK_LBRACKET = 0x1A,
            DIK_RBRACKET = 0x1B,
            DIK_RETURN = 0x1C,
            DIK_LCONTROL = 0x1D,
            DIK_A = 0x1E,
            DIK_S = 0x1F,
            DIK_D = 0x20,
            DIK_F = 0x21,
            DIK_G = 0x22,
            DIK_H = 0x23,
            DIK_J = 0x24,
            DIK_K = 0x25,
            DIK_L = 0x26,
            DIK_SEMICOLON = 0x27,
            DIK_APOSTROPHE = 0x28,
            DIK_GRAVE = 0x29,
            DIK_LSHIFT = 0x2A,
            DIK_BACKSLASH = 0x2B,
            DIK_Z = 0x2C,
            DIK_X = 0x2D,
            DIK_C = 0x2E,
            DIK_V = 0x2F,
            DIK_B = 0x30,
            DIK_N = 0x31,
            DIK_M = 0x32,
            DIK_COMMA = 0x33,
            DIK_PERIOD = 0x34,
            DIK_SLASH = 0x35,
            DIK_RSHIFT = 0x36,
            DIK_MULTIPLY = 0x37,
            DIK_LMENU = 0x38,
            DIK_SPACE = 0x39,
            DIK_CAPITAL = 0x3A,
            DIK_F1 = 0x3B,
            DIK_F2 = 0x3C,
            DIK_F3 = 0x3D,
            DIK_F4 = 0x3E,
            DIK_F5 = 0x3F,
            DIK_F6 = 0x40,
            DIK_F7 = 0x41,
            DIK_F8 = 0x42,
            DIK_F9 = 0x43,
            DIK_F10 = 0x44,
            DIK_NUMLOCK = 0x45,
            DIK_SCROLL = 0x46,
            DIK_NUMPAD7 = 0x47,
            DIK_NUMPAD8 = 0x48,
            DIK_NUMPAD9 = 0x49,
            DIK_SUBTRACT = 0x4A,
            DIK_NUMPAD4 = 0x4B,
            DIK_NUMPAD5 = 0x4C,
            DIK_NUMPAD6 = 0x4D,
            DIK_ADD = 0x4E,
            DIK_NUMPAD1 = 0x4F,
            DIK_NUMPAD2 = 0x50,
            DIK_NUMPAD3 = 0x51,
            DIK_NUMPAD0 = 0x52,
            DIK_DECIMAL = 0x53,
            DIK_F11 = 0x57,
            DIK_F12 = 0x58,
            DIK_NUMPADENTER = 0x9C,
            DIK_RCONTROL = 0x9D,
            DIK_DIVIDE = 0xB5,
            DIK_SYSRQ = 0xB7,
            DIK_RMENU = 0xB8,
            DIK_PAUSE = 0xC5,
            DIK_HOME = 0xC7,
            DIK_UP = 0xC8,
            DIK_PRIOR = 0xC9,
            DIK_LEFT = 0xCB,
            DIK_RIGHT = 0xCD,
            DIK_END = 0xCF,
            DIK_DOWN = 0xD0,
            DIK_NEXT = 0xD1,
            DIK_INSERT = 0xD2,
            DIK_DELETE = 0xD3,
            DIK_LWIN = 0xDB,
            DIK_RWIN = 0xDC,
            DIK_APPS = 0xDD
        }

        InputState input_state;
        /// <summary>
        /// One state for each key seen so far, kept between updates so that its previous value
        /// tells a press from a key held down.
        /// </summary>
        Dictionary<DirectInputKeys, State> key_states;

        /// <summary>
        /// A keyboard with no keys down; CreateInputDevice gives it its DirectInput device.
        /// </summary>
        public KeyboardDevice()
        {
            input_state = new InputState();
            key_states = new Dictionary<DirectInputKeys, State>();
        }

        /// <summary>
        /// The keys down at the last Update.
        /// </summary>
        public InputState GetState()
        {
            return input_state;
        }

        /// <summary>
        /// Polls the keyboard. The state then holds only the keys down, each with the value 128;
        /// a key that was up at the previous update has the previous value 0.
        /// </summary>
        public void Update()
        {
            input_state.Clear();
            foreach (State state in key_states.Values)
            {
                state.Reset();
            }
            try
            {
                device.Acquire();
                device.Poll();
                foreach (Key key in device.GetPressedKeys())
                {
                    DirectInputKeys input = (DirectInputKeys)key;
                    State state;
                    if (!key_states.TryGetValue(input, out state))
                    {
                        state = new State(InputDeviceType.Keyboard, InputType.Digital, input);
                        key_states[input] = state;
                    }
                    // 128 marks a key as down, as a DirectInput key byte does.
                    state.value = 128;
                    input_state[input.ToString()] = state;
                }
            }
            catch (OtherApplicationHasPriorityException)
            {

            }
        }

        /// <summary>
        /// Always InputDeviceType.Keyboard.
        /// </summary>
        public InputDeviceType GetInputType()
        {
            return InputDeviceType.Keyboard;
        }

        /// <summary>
        /// The keyboard's name for the key with this DirectInput key name, such as "Space" for
        /// DIK_SPACE. Returns null when input names no key.
        /// </summary>
        public string GetFriendlyInputName(string input)
        {
            if (input == null || !Enum.IsDefined(typeof(DirectInputKeys), input))
            {
                return null;
            }
            DirectInputKeys key = (DirectInputKeys)Enum.Parse(typeof(DirectInputKeys), input);
            return GetFriendlyInputNameByOffset(input, (int)key);
        }
    }
}

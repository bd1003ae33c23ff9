/*
 * Presents a mouse device and a keyboard device as one input device with one shared InputState.
 * Each update refreshes both and copies the mouse entries and then the keyboard entries into that
 * state, so a keyboard key equal to a mouse key wins. Friendly names come from the mouse first,
 * and from the keyboard only when the mouse gives null or empty.
 */
using System.Collections.Generic;

namespace PelleVo
{
    public class MouseKeyboardDevice : InputDevice
    {
        MouseDevice mouse_device;
        KeyboardDevice keyboard_device;
        InputState input_state;

        public MouseKeyboardDevice(MouseDevice mouse_device, KeyboardDevice keyboard_device)
        {
            input_state = new InputState();
            this.mouse_device = mouse_device;
            this.keyboard_device = keyboard_device;
            // Only mouse entries are seeded here; keyboard entries appear after the first Update.
            foreach (KeyValuePair<string, State> pair in mouse_device.GetState())
            {
                input_state[pair.Key] = pair.Value;
            }
        }

        #region InputDevice Members

        public InputState GetState()
        {
            return input_state;
        }

        public void Update()
        {
            // Clearing drops entries from the last frame that neither device reports again.
            input_state.Clear();

            mouse_device.Update();
            foreach (KeyValuePair<string, State> pair in mouse_device.GetState())
            {
                input_state[pair.Key] = pair.Value;
            }
            keyboard_device.Update();
            // Every key down is merged, also when several are down in the same frame.
            foreach (KeyValuePair<string, State> pair in keyboard_device.GetState())
            {
                input_state[pair.Key] = pair.Value;
            }
        }

        public InputDeviceType GetInputType()
        {
            // Both flags give 3, so a bitwise test for either flag matches.
            return InputDeviceType.Mouse | InputDeviceType.Keyboard;
        }

        public string GetFriendlyInputName(string input)
        {
            string friendly_input = mouse_device.GetFriendlyInputName(input);
            if (string.IsNullOrEmpty(friendly_input))
            {
                friendly_input = keyboard_device.GetFriendlyInputName(input);
            }
            return friendly_input;
        }

        public string GetGuid()
        {
            return "mousekb";
        }
        #endregion
    }
}

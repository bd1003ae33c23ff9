/*
 * Polls a game pad through the native XInput library and exposes its buttons, triggers and thumb
 * sticks as named entries of one InputState. The constructor takes the next user index from a
 * static counter, registers one State per control, and opens a DirectInput device that only
 * GetGuid reads. Update reads the pad at that index, copies the masked button bits and raw trigger
 * values, zeroes stick axes inside a fixed dead zone, and keeps the processed snapshot in
 * previous_state. GetFriendlyInputName turns an internal input name into a short button name by
 * enum position, and SetVibration drives the two motors.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.DirectX.DirectInput;
using PelleVo;

namespace XInput
{
    /// <summary>
    /// Passed by reference to XInputSetState, so its layout must stay two consecutive ushorts with
    /// the left motor first. C# structs are laid out sequentially by default.
    /// </summary>
    internal struct Vibration
    {
        public ushort left_motor_speed;
        public ushort right_motor_speed;

        public Vibration(ushort left, ushort right)
        {
            left_motor_speed = left;
            right_motor_speed = right;
        }
    } 

    public class XInputDevice : InputDevice
    {
        /// <summary>
        /// User index for the native GetState and SetState calls, taken from xinput_devices at
        /// construction. The first device built gets 0, the next gets 1, and so on.
        /// </summary>
        public int id;
        /// <summary>
        /// Shared by all instances and incremented once per constructor call.
        /// </summary>
        private static int xinput_devices = 0;
        private InputState input_state;
        /// <summary>
        /// Update assigns the dead-zoned snapshot here as its last step.
        /// </summary>
        public XInputState previous_state;
        private Microsoft.DirectX.DirectInput.Device direct_input_device;

        /// <summary>
        /// Member names are the internal input identifiers that GetFriendlyInputName matches
        /// against. CALRIVAN_XINPUT_MAX, at position 20, has no counterpart in XInputButtons.
        /// </summary>
        public enum CalrivanXInputControllerInputs
        {
            CALRIVAN_XINPUT_DPAD_UP,
            CALRIVAN_XINPUT_DPAD_DOWN,
            CALRIVAN_XINPUT_DPAD_LEFT,
            CALRIVAN_XINPUT_DPAD_RIGHT,
            CALRIVAN_XINPUT_START,
            CALRIVAN_XINPUT_BACK,
            CALRIVAN_XINPUT_LEFT_THUMB,
            CALRIVAN_XINPUT_RIGHT_THUMB,
            CALRIVAN_XINPUT_LEFT_SHOULDER,
            CALRIVAN_XINPUT_RIGHT_SHOULDER,
            CALRIVAN_XINPUT_A,
            CALRIVAN_XINPUT_B,
            CALRIVAN_XINPUT_X,
            CALRIVAN_XINPUT_Y,
            CALRIVAN_XINPUT_LEFT_THUMB_X,
            CALRIVAN_XINPUT_LEFT_THUMB_Y,
            CALRIVAN_XINPUT_RIGHT_THUMB_X,
            CALRIVAN_XINPUT_RIGHT_THUMB_Y,
            CALRIVAN_XINPUT_LEFT_TRIGGER,
            CALRIVAN_XINPUT_RIGHT_TRIGGER,
            CALRIVAN_XINPUT_MAX
        };

        /// <summary>
        /// Values run 0 to 19 in declaration order and serve only as names in GetFriendlyInputName.
        /// Update reads buttons through ControllerButtons masks, not through these values.
        /// </summary>
        public enum XInputButtons : ushort
        {
            Up,
            Down,
            Left,
            Right,
            Start,
            Back,
            ThumbLeft,
            ThumbRight,
            LB,
            RB,
            A,
            B,
            X,
            Y,
            LeftThumbX,
            LeftThumbY,
            RightThumbX,
            RightThumbY,
            LT,
            RT
        } ;


        /// <summary>
        /// Native XInput entry points, each returning the native result code.
        /// SuppressUnmanagedCodeSecurity skips the code access security stack walk on every call.
        /// </summary>
        [DllImport("xinput9_1_0.dll", EntryPoint = "XInputSetState", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int SetState(int dwUserIndex, ref Vibration pVibration);

        [DllImport("xinput9_1_0.dll", EntryPoint = "XInputGetState", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        internal static extern int GetState(int dwUserIndex, ref XInputState pState);

        /// <summary>
        /// The string keys registered here are the ones Update writes, so the two must match
        /// exactly. Triggers are registered as Digital and stick axes as Analog.
        /// </summary>
        public XInputDevice(Guid device_guid)
        {
            id = xinput_devices++;

            input_state = new InputState();

            input_state["Up"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_DPAD_UP);
            input_state["Down"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_DPAD_DOWN);
            input_state["Left"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_DPAD_LEFT);
            input_state["Right"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_DPAD_RIGHT);
            input_state["Start"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_START);
            input_state["Back"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_BACK);
            input_state["ThumbLeft"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_LEFT_THUMB);
            input_state["ThumbRight"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_RIGHT_THUMB);
            input_state["LB"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_LEFT_SHOULDER);
            input_state["RB"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_RIGHT_SHOULDER);
            input_state["A"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_A);
            input_state["B"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_B);
            input_state["X"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_X);
            input_state["Y"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_Y);
            input_state["LT"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_LEFT_TRIGGER);
            input_state["RT"] = new State(InputDeviceType.XInputGamePad, InputType.Digital, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_RIGHT_TRIGGER);
            input_state["ThumbLeftX"] = new State(InputDeviceType.XInputGamePad, InputType.Analog, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_LEFT_THUMB_X);
            input_state["ThumbLeftY"] = new State(InputDeviceType.XInputGamePad, InputType.Analog, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_LEFT_THUMB_Y);
            input_state["ThumbRightX"] = new State(InputDeviceType.XInputGamePad, InputType.Analog, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_RIGHT_THUMB_X);
            input_state["ThumbRightY"] = new State(InputDeviceType.XInputGamePad, InputType.Analog, CalrivanXInputControllerInputs.CALRIVAN_XINPUT_RIGHT_THUMB_Y);

            direct_input_device = new Microsoft.DirectX.DirectInput.Device(device_guid);
        }

        public InputDeviceType GetInputType()
        {
            return InputDeviceType.XInputGamePad;
        }

        /// <summary>
        /// Returns the same InputState object every time. Update changes it in place, so a held
        /// reference always shows the latest poll.
        /// </summary>
        public InputState GetState()
        {
            return input_state;
        }

        /// <summary>
        /// soft drives the left motor and hard the right, using the same user index as polling.
        /// </summary>
        public void SetVibration(ushort soft, ushort hard)
        {
            Vibration vibration = new Vibration();
            vibration.left_motor_speed = soft;
            vibration.right_motor_speed = hard;

            SetState(id, ref vibration);
        }

        public void Update()
        {
            input_state.Reset();

            // Stick axes strictly between minus and plus this value become 0; larger magnitudes
            // pass through unscaled.
            float deadZoneX = 7864.0796f;
            float deadZoneY = 7864.0796f;

            // Get the state of the controller from XInput.
            XInputState state = new XInputState();
            // Fills state in place for the pad at user index id.
            GetState(id, ref state);

            // Update Buttons
            input_state["Up"].value = (int)(state.gamepad.buttons & ControllerButtons.Up);
            // Like Up above, each button value is the masked bit itself. A pressed button reads as
            // its ControllerButtons flag value rather than 1, and a released one reads 0.
            input_state["Down"].value = (int)(state.gamepad.buttons & ControllerButtons.Down);
            input_state["Left"].value = (int)(state.gamepad.buttons & ControllerButtons.Left);
            input_state["Right"].value = (int)(state.gamepad.buttons & ControllerButtons.Right);
            input_state["Start"].value = (int)(state.gamepad.buttons & ControllerButtons.Start);
            input_state["Back"].value = (int)(state.gamepad.buttons & ControllerButtons.Back);
            input_state["ThumbLeft"].value = (int)(state.gamepad.buttons & ControllerButtons.ThumbLeft);
            input_state["ThumbRight"].value = (int)(state.gamepad.buttons & ControllerButtons.ThumbRight);  
            input_state["LB"].value = (int)(state.gamepad.buttons & ControllerButtons.ShoulderLeft);
            input_state["RB"].value = (int)(state.gamepad.buttons & ControllerButtons.ShoulderRight);
            input_state["A"].value = (int)(state.gamepad.buttons & ControllerButtons.A);
            input_state["B"].value = (int)(state.gamepad.buttons & ControllerButtons.B);
            input_state["X"].value = (int)(state.gamepad.buttons & ControllerButtons.X);
            input_state["Y"].value = (int)(state.gamepad.buttons & ControllerButtons.Y);

            // Update Triggers. They are written on every poll, as Reset has cleared them; a held
            // trigger keeps its value, and IsSet tells a change.
            input_state["LT"].value = (state.gamepad.left_trigger);
            // Trigger values are copied as read, with no threshold applied.
            input_state["RT"].value = (state.gamepad.right_trigger);

            // Update Left Thumbstick Deadzone
            if (state.gamepad.thumb_left_x < deadZoneX && state.gamepad.thumb_left_x > -deadZoneX)
                state.gamepad.thumb_left_x = 0;
            // Both bounds are strict: a y of 5000 or -7864 becomes 0, while 7865 stays 7865.
            if (state.gamepad.thumb_left_y < deadZoneY && state.gamepad.thumb_left_y > -deadZoneY)
                state.gamepad.thumb_left_y = 0;
            // Update Right Thumbstick Deadzone
            if (state.gamepad.thumb_right_x < deadZoneX && state.gamepad.thumb_right_x > -deadZoneX)
                state.gamepad.thumb_right_x = 0;
            // Each axis is tested on its own, so a stick at x 20000, y 5000 keeps x and zeroes y.
            if (state.gamepad.thumb_right_y < deadZoneY && state.gamepad.thumb_right_y > -deadZoneY)
                state.gamepad.thumb_right_y = 0;

            //Update Left Thumbstick State, on every poll like the triggers
            input_state["ThumbLeftX"].value = state.gamepad.thumb_left_x;
            input_state["ThumbLeftY"].value = state.gamepad.thumb_left_y;
            //Update Right Thumbstick State
            input_state["ThumbRightX"].value = state.gamepad.thumb_right_x;
            input_state["ThumbRightY"].value = state.gamepad.thumb_right_y;

            // The stored state is the dead-zoned one.
            previous_state = state;
        }

        /// <summary>
        /// Maps by position: the index of the name in CalrivanXInputControllerInputs selects the
        /// XInputButtons member. For example, CALRIVAN_XINPUT_A at index 10 gives "A". Both enums must
        /// keep the same order.
        /// </summary>
        public string GetFriendlyInputName(string input)
        {
            int counter = 0;
            // Enum.GetNames lists names in value order, which here is declaration order because no
            // member has an explicit value, so counter equals each member's value.
            string[] values = Enum.GetNames(typeof(CalrivanXInputControllerInputs));
            foreach (string value in values)
            {
                // The match is exact and case sensitive. CALRIVAN_XINPUT_MAX matches at 20, which
                // no XInputButtons member has, so ToString gives "20".
                if (value == input)
                    return ((XInputButtons)counter).ToString();
                ++counter;
            }

            // Returns null for a name that is not in CalrivanXInputControllerInputs.
            return null;
        }

        /// <summary>
        /// Guid.ToString gives the hyphenated 8-4-4-4-12 hex form; wrapped in braces and
        /// uppercased, the result is 38 characters.
        /// </summary>
        public string GetGuid()
        {
            return "{" + direct_input_device.DeviceInformation.InstanceGuid.ToString().ToUpper() + "}";
        }
    }
}

// A stand-in for Managed DirectX's DirectInput Device: the system keyboard and mouse, which
// report what the user does in the program's own windows, and the stand-in game controllers,
// which stay at rest.
using System;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// One attached input device. Poll takes the device's state, which the state members then
    /// report until the next Poll.
    /// </summary>
    public class Device
    {
        private DeviceInstance device_information;
        private KeyboardMessages keyboard_messages;
        private MouseMessages mouse_messages;
        private Key[] pressed_keys;
        private MouseState mouse_state;
        private JoystickState joystick_state;

        /// <summary>
        /// Opens the attached device with this instance GUID. The keyboard and the mouse follow
        /// the windows of the calling thread, so create them on the user interface thread.
        /// Throws ArgumentException when no attached device has the GUID.
        /// </summary>
        public Device(Guid instance_guid)
        {
            device_information = Manager.FindDevice(instance_guid);
            pressed_keys = new Key[0];
            mouse_state = new MouseState(0, 0, 0, new byte[8]);
            // At rest: the axes centred in 0 to 65535, the sliders at 0, the hats centred (-1)
            // and the buttons up.
            joystick_state = new JoystickState(32767, 32767, 32767, 32767, 32767, 32767, new int[2], new int[] { -1, -1, -1, -1 }, new byte[32]);

            if (device_information.DeviceType == DeviceType.Keyboard)
            {
                keyboard_messages = new KeyboardMessages();
            }
            else if (device_information.DeviceType == DeviceType.Mouse)
            {
                mouse_messages = new MouseMessages();
            }
        }

        /// <summary>
        /// What the device is: its GUIDs, name and type.
        /// </summary>
        public DeviceInstance DeviceInformation
        {
            get
            {
                return device_information;
            }
        }

        /// <summary>
        /// Takes the device for the program; the stand-in devices need no taking.
        /// </summary>
        public void Acquire()
        {
        }

        /// <summary>
        /// Takes the device's state: for the keyboard the keys down, for the mouse the movement
        /// and buttons since the previous Poll. A key or button pressed and released since the
        /// previous Poll counts as down in this one.
        /// </summary>
        public void Poll()
        {
            if (keyboard_messages != null)
            {
                pressed_keys = keyboard_messages.Poll();
            }
            if (mouse_messages != null)
            {
                mouse_state = mouse_messages.Poll();
            }
        }

        /// <summary>
        /// The keyboard's keys down at the last Poll.
        /// </summary>
        public Key[] GetPressedKeys()
        {
            return pressed_keys;
        }

        /// <summary>
        /// The mouse as the last Poll saw it.
        /// </summary>
        public MouseState CurrentMouseState
        {
            get
            {
                return mouse_state;
            }
        }

        /// <summary>
        /// The joystick's state, always at rest.
        /// </summary>
        public JoystickState CurrentJoystickState
        {
            get
            {
                return joystick_state;
            }
        }

        /// <summary>
        /// The input of this device at the given data-format offset (a Key, MouseOffset or
        /// JoystickOffset value), with its readable name. Throws ArgumentException when the device
        /// has no input there.
        /// </summary>
        public DeviceObjectInstance GetObjectInformation(int offset, ParameterHow how)
        {
            string name = ObjectNames.Find(device_information.DeviceType, offset);
            if (name == null)
            {
                throw new ArgumentException("The device has no input at offset " + offset + ".");
            }
            return new DeviceObjectInstance(name);
        }
    }
}

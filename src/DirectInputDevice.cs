using System;
using Microsoft.DirectX.DirectInput;

namespace PelleVo
{
    /// <summary>
    /// The base of the devices read through DirectInput: the keyboard, the mouse and the game
    /// controllers. It holds the DirectInput device that their Update reads.
    /// </summary>
    public abstract class DirectInputDevice
    {
        /// <summary>
        /// The opened DirectInput device, set by CreateInputDevice.
        /// </summary>
        protected Microsoft.DirectX.DirectInput.Device device;

        /// <summary>
        /// Opens the DirectInput device with this instance GUID and wraps it by its type: a
        /// KeyboardDevice, a MouseDevice, or a GamepadDevice for any game controller. Call it on
        /// the user interface thread, whose windows the keyboard and mouse follow.
        /// </summary>
        public static InputDevice CreateInputDevice(Guid instance_guid)
        {
            Microsoft.DirectX.DirectInput.Device direct_input_device = new Microsoft.DirectX.DirectInput.Device(instance_guid);

            DirectInputDevice input_device;
            switch (direct_input_device.DeviceInformation.DeviceType)
            {
                case DeviceType.Keyboard:
                    input_device = new KeyboardDevice();
                    break;
                case DeviceType.Mouse:
                    input_device = new MouseDevice();
                    break;
                default:
                    input_device = new GamepadDevice();
                    break;
            }
            input_device.device = direct_input_device;
            return (InputDevice)input_device;
        }

        /// <summary>
        /// The device's instance GUID, upper case and wrapped in braces.
        /// </summary>
        public string GetGuid()
        {
            return "{" + device.DeviceInformation.InstanceGuid.ToString().ToUpper() + "}";
        }

        /// <summary>
        /// The device's readable name for its input at this data-format offset, such as "Space"
        /// or "Button 3", or the given name when the device has no input there.
        /// </summary>
        protected string GetFriendlyInputNameByOffset(string name, int offset)
        {
            try
            {
                return device.GetObjectInformation(offset, ParameterHow.ByOffset).Name;
            }
            catch (ArgumentException)
            {
                return name;
            }
        }
    }
}

// A stand-in for Managed DirectX's DirectInput enumerations DeviceClass, EnumDevicesFlags,
// DeviceType and ParameterHow, with DirectInput's values for the members that are used.
namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// The class of devices that Manager.GetDevices lists.
    /// </summary>
    public enum DeviceClass
    {
        /// <summary>
        /// Every device.
        /// </summary>
        All = 0
    }

    /// <summary>
    /// Which devices Manager.GetDevices lists.
    /// </summary>
    public enum EnumDevicesFlags
    {
        /// <summary>
        /// Only the devices that are attached.
        /// </summary>
        AttachedOnly = 1
    }

    /// <summary>
    /// The kind of a DirectInput device.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// A device that is none of the others.
        /// </summary>
        Device = 0x11,
        /// <summary>
        /// A mouse.
        /// </summary>
        Mouse = 0x12,
        /// <summary>
        /// A keyboard.
        /// </summary>
        Keyboard = 0x13,
        /// <summary>
        /// A joystick.
        /// </summary>
        Joystick = 0x14,
        /// <summary>
        /// A gamepad.
        /// </summary>
        Gamepad = 0x15
    }

    /// <summary>
    /// How Device.GetObjectInformation reads its object number.
    /// </summary>
    public enum ParameterHow
    {
        /// <summary>
        /// The number is the object's offset in the device's data format.
        /// </summary>
        ByOffset = 1
    }
}

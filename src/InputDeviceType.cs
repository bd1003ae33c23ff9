using System;

namespace PelleVo
{
    /// <summary>
    /// Enum type which defines different kinds of input devices.
    /// </summary>
    public enum InputDeviceType
    {
        /// <summary>
        /// The values are distinct bits so that a device can combine several types, as the mouse
        /// and keyboard device does.
        /// </summary>
        Mouse = 0x01,
        Keyboard = 0x02,
        Gamepad = 0x04,
        XInputGamePad = 0x08
    }
}

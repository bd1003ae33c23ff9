/*
 * Managed copies of the XInput state and gamepad structures and the button bitmask, used to
 * receive controller readings; field order follows the native layout.
 */
using System;

namespace XInput
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/microsoft.directx_sdk.xinput.xinput_gamepad.aspx
    /// http://msdn.microsoft.com/en-us/library/microsoft.directx_sdk.xinput.xinput_state.aspx
    /// </summary>
    public struct XInputState
    {
        /// <summary>
        /// Changes whenever the controller state changes, so an equal number means nothing new
        /// since the last read.
        /// </summary>
        public uint packet_number;
        public GamePad gamepad;
    }

    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/microsoft.directx_sdk.xinput.xinput_gamepad.aspx
    /// http://msdn.microsoft.com/en-US/library/windows/desktop/microsoft.directx_sdk.xinput.xinput_gamepad%28v=vs.85%29.aspx
    /// </summary>
    public struct GamePad
    {
        public ControllerButtons buttons;
        /// <summary>
        /// Triggers range from 0 to 255.
        /// </summary>
        public byte left_trigger;
        public byte right_trigger;
        /// <summary>
        /// Stick axes range from -32768 to 32767.
        /// </summary>
        public Int16 thumb_left_x;
        public Int16 thumb_left_y;
        public Int16 thumb_right_x;
        public Int16 thumb_right_y;
    }

    /// <summary>
    /// http://msdn.microsoft.com/en-US/library/windows/desktop/ee417001%28v=vs.85%29.aspx
    /// </summary>
    public enum ControllerButtons : ushort
    {
        Up = 0x0001,
        Down = 0x0002,
        Left = 0x0004,
        Right = 0x0008,
        Start = 0x0010,
        Back = 0x0020,
        ThumbLeft = 0x0040,
        ThumbRight = 0x0080,
        ShoulderLeft = 0x0100,
        ShoulderRight = 0x0200,
        /// <summary>
        /// Bits 0x0400 and 0x0800 have no names, so A starts at 0x1000; pressed buttons combine by
        /// bitwise or.
        /// </summary>
        A = 0x1000,
        B = 0x2000,
        X = 0x4000,
        Y = 0x8000,
        None = 0x0000,
    }
}

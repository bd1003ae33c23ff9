// A stand-in for Managed DirectX's DirectInput MouseOffset and JoystickOffset: the offsets of
// each input in DirectInput's mouse (DIMOUSESTATE2) and joystick (DIJOYSTATE) data formats.
namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// The offset of each mouse input in the mouse data format.
    /// </summary>
    public enum MouseOffset
    {
        /// <summary>Horizontal movement.</summary>
        X = 0,
        /// <summary>Vertical movement.</summary>
        Y = 4,
        /// <summary>The wheel.</summary>
        Z = 8,
        /// <summary>The left button.</summary>
        Button0 = 12,
        /// <summary>The right button.</summary>
        Button1 = 13,
        /// <summary>The middle button.</summary>
        Button2 = 14,
        /// <summary>The fourth button.</summary>
        Button3 = 15,
        /// <summary>The fifth button.</summary>
        Button4 = 16,
        /// <summary>The sixth button.</summary>
        Button5 = 17,
        /// <summary>The seventh button.</summary>
        Button6 = 18,
        /// <summary>The eighth button.</summary>
        Button7 = 19
    }

    /// <summary>
    /// The offset of each joystick input in the joystick data format.
    /// </summary>
    public enum JoystickOffset
    {
        /// <summary>The X axis.</summary>
        X = 0,
        /// <summary>The Y axis.</summary>
        Y = 4,
        /// <summary>The Z axis.</summary>
        Z = 8,
        /// <summary>The X rotation.</summary>
        Rx = 12,
        /// <summary>The Y rotation.</summary>
        Ry = 16,
        /// <summary>The Z rotation.</summary>
        Rz = 20,
        /// <summary>The first slider.</summary>
        Slider0 = 24,
        /// <summary>The second slider.</summary>
        Slider1 = 28,
        /// <summary>The first point-of-view hat.</summary>
        PointOfView0 = 32,
        /// <summary>The second point-of-view hat.</summary>
        PointOfView1 = 36,
        /// <summary>The third point-of-view hat.</summary>
        PointOfView2 = 40,
        /// <summary>The fourth point-of-view hat.</summary>
        PointOfView3 = 44,
        /// <summary>Button 1.</summary>
        Button0 = 48,
        /// <summary>Button 2.</summary>
        Button1 = 49,
        /// <summary>Button 3.</summary>
        Button2 = 50,
        /// <summary>Button 4.</summary>
        Button3 = 51,
        /// <summary>Button 5.</summary>
        Button4 = 52,
        /// <summary>Button 6.</summary>
        Button5 = 53,
        /// <summary>Button 7.</summary>
        Button6 = 54,
        /// <summary>Button 8.</summary>
        Button7 = 55,
        /// <summary>Button 9.</summary>
        Button8 = 56,
        /// <summary>Button 10.</summary>
        Button9 = 57,
        /// <summary>Button 11.</summary>
        Button10 = 58,
        /// <summary>Button 12.</summary>
        Button11 = 59,
        /// <summary>Button 13.</summary>
        Button12 = 60,
        /// <summary>Button 14.</summary>
        Button13 = 61,
        /// <summary>Button 15.</summary>
        Button14 = 62,
        /// <summary>Button 16.</summary>
        Button15 = 63,
        /// <summary>Button 17.</summary>
        Button16 = 64,
        /// <summary>Button 18.</summary>
        Button17 = 65,
        /// <summary>Button 19.</summary>
        Button18 = 66,
        /// <summary>Button 20.</summary>
        Button19 = 67,
        /// <summary>Button 21.</summary>
        Button20 = 68,
        /// <summary>Button 22.</summary>
        Button21 = 69,
        /// <summary>Button 23.</summary>
        Button22 = 70,
        /// <summary>Button 24.</summary>
        Button23 = 71,
        /// <summary>Button 25.</summary>
        Button24 = 72,
        /// <summary>Button 26.</summary>
        Button25 = 73,
        /// <summary>Button 27.</summary>
        Button26 = 74,
        /// <summary>Button 28.</summary>
        Button27 = 75,
        /// <summary>Button 29.</summary>
        Button28 = 76,
        /// <summary>Button 30.</summary>
        Button29 = 77,
        /// <summary>Button 31.</summary>
        Button30 = 78,
        /// <summary>Button 32.</summary>
        Button31 = 79
    }
}

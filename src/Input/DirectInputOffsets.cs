/*
 * Maps integer indices to DirectInput device offsets through two static lookup arrays, one for
 * mice and one for gamepads. An index is simply an array position, so what each index means rests
 * entirely on the order of the elements.
 */
using Microsoft.DirectX.DirectInput;

namespace PelleVo.Input
{
	internal class DirectInputOffsets
	{
		/// <summary>
		/// Eleven entries: indices 0 to 7 are mouse buttons 0 to 7, and 8, 9 and 10 are the X, Y
		/// and Z axes.
		/// </summary>
		public static MouseOffset[] CalrivanMouseToOffset = new MouseOffset[]
		{
			MouseOffset.Button0, MouseOffset.Button1, MouseOffset.Button2, MouseOffset.Button3, MouseOffset.Button4, MouseOffset.Button5, MouseOffset.Button6, MouseOffset.Button7,
			MouseOffset.X, MouseOffset.Y, MouseOffset.Z
		};

		/// <summary>
		/// Sixty entries: 0 to 31 are buttons 0 to 31; 32 to 47 list each point-of-view hat four
		/// times in a row, so 32 to 35 all give hat 0 and 44 to 47 all give hat 3; 48 to 55 are the
		/// six axes and two sliders; 56 to 59 give hats 0 to 3 once each. Inserting or removing an
		/// entry shifts every later index.
		/// </summary>
		public static JoystickOffset[] CalrivanGamepadToOffset = new JoystickOffset[]
		{
			JoystickOffset.Button0, JoystickOffset.Button1, JoystickOffset.Button2, JoystickOffset.Button3, JoystickOffset.Button4, JoystickOffset.Button5, JoystickOffset.Button6, JoystickOffset.Button7,
			JoystickOffset.Button8, JoystickOffset.Button9, JoystickOffset.Button10, JoystickOffset.Button11, JoystickOffset.Button12, JoystickOffset.Button13, JoystickOffset.Button14, JoystickOffset.Button15,
			JoystickOffset.Button16, JoystickOffset.Button17, JoystickOffset.Button18, JoystickOffset.Button19, JoystickOffset.Button20, JoystickOffset.Button21, JoystickOffset.Button22, JoystickOffset.Button23,
			JoystickOffset.Button24, JoystickOffset.Button25, JoystickOffset.Button26, JoystickOffset.Button27, JoystickOffset.Button28, JoystickOffset.Button29, JoystickOffset.Button30, JoystickOffset.Button31,
			JoystickOffset.PointOfView0, JoystickOffset.PointOfView0, JoystickOffset.PointOfView0, JoystickOffset.PointOfView0, JoystickOffset.PointOfView1, JoystickOffset.PointOfView1, JoystickOffset.PointOfView1, JoystickOffset.PointOfView1,
			JoystickOffset.PointOfView2, JoystickOffset.PointOfView2, JoystickOffset.PointOfView2, JoystickOffset.PointOfView2, JoystickOffset.PointOfView3, JoystickOffset.PointOfView3, JoystickOffset.PointOfView3, JoystickOffset.PointOfView3,
			JoystickOffset.X, JoystickOffset.Y, JoystickOffset.Z, JoystickOffset.Rx, JoystickOffset.Ry, JoystickOffset.Rz, JoystickOffset.Slider0, JoystickOffset.Slider1,
			JoystickOffset.PointOfView0,JoystickOffset.PointOfView1,JoystickOffset.PointOfView2,JoystickOffset.PointOfView3,		
		};
	}
}

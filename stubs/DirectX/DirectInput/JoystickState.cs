// A stand-in for Managed DirectX's DirectInput JoystickState: a joystick as one Poll saw it.
namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// A joystick's axes (0 to 65535), sliders, point-of-view hats (hundredths of a degree
    /// clockwise from north, -1 when centred) and 32 buttons (0x80 when down).
    /// </summary>
    public class JoystickState
    {
        private int x;
        private int y;
        private int z;
        private int rx;
        private int ry;
        private int rz;
        private int[] sliders;
        private int[] points_of_view;
        private byte[] buttons;

        internal JoystickState(int x, int y, int z, int rx, int ry, int rz, int[] sliders, int[] points_of_view, byte[] buttons)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.rx = rx;
            this.ry = ry;
            this.rz = rz;
            this.sliders = sliders;
            this.points_of_view = points_of_view;
            this.buttons = buttons;
        }

        /// <summary>
        /// The X axis.
        /// </summary>
        public int X
        {
            get
            {
                return x;
            }
        }

        /// <summary>
        /// The Y axis.
        /// </summary>
        public int Y
        {
            get
            {
                return y;
            }
        }

        /// <summary>
        /// The Z axis.
        /// </summary>
        public int Z
        {
            get
            {
                return z;
            }
        }

        /// <summary>
        /// The X rotation.
        /// </summary>
        public int Rx
        {
            get
            {
                return rx;
            }
        }

        /// <summary>
        /// The Y rotation.
        /// </summary>
        public int Ry
        {
            get
            {
                return ry;
            }
        }

        /// <summary>
        /// The Z rotation.
        /// </summary>
        public int Rz
        {
            get
            {
                return rz;
            }
        }

        /// <summary>
        /// The two sliders.
        /// </summary>
        public int[] GetSlider()
        {
            return sliders;
        }

        /// <summary>
        /// The four point-of-view hats.
        /// </summary>
        public int[] GetPointOfView()
        {
            return points_of_view;
        }

        /// <summary>
        /// The 32 buttons.
        /// </summary>
        public byte[] GetButtons()
        {
            return buttons;
        }
    }
}

// A stand-in for Managed DirectX's DirectInput MouseState: the mouse as one Poll saw it.
namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// The mouse's movement since the previous poll and its buttons.
    /// </summary>
    public class MouseState
    {
        private int x;
        private int y;
        private int z;
        private byte[] buttons;

        internal MouseState(int x, int y, int z, byte[] buttons)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.buttons = buttons;
        }

        /// <summary>
        /// Horizontal movement in pixels, positive to the right.
        /// </summary>
        public int X
        {
            get
            {
                return x;
            }
        }

        /// <summary>
        /// Vertical movement in pixels, positive downwards.
        /// </summary>
        public int Y
        {
            get
            {
                return y;
            }
        }

        /// <summary>
        /// Wheel movement, 120 for each notch away from the user and -120 towards.
        /// </summary>
        public int Z
        {
            get
            {
                return z;
            }
        }

        /// <summary>
        /// Eight buttons (left, right, middle, then the others), 0x80 when down and 0 when up.
        /// </summary>
        public byte[] GetMouseButtons()
        {
            return buttons;
        }
    }
}

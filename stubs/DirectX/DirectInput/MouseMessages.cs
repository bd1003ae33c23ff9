// Part of the stand-in for Managed DirectX's DirectInput: the mouse as seen in the mouse
// messages of the program's own windows, read through a Windows Forms message filter.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Follows the mouse buttons, movement and wheel in the program's windows, from the thread
    /// that creates it, and tells at each poll what happened since the previous one.
    /// </summary>
    internal class MouseMessages : IMessageFilter
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_RBUTTONDBLCLK = 0x0206;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MBUTTONDBLCLK = 0x0209;
        private const int WM_MOUSEWHEEL = 0x020A;

        private object lock_object = new object();
        private bool[] buttons_down = new bool[8];
        private bool[] buttons_pressed = new bool[8];
        private int x;
        private int y;
        private int z;
        private Point last_position;
        private bool has_position;

        /// <summary>
        /// Starts following the mouse messages of the calling thread's windows.
        /// </summary>
        public MouseMessages()
        {
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Notes a button going down or up, a move or a wheel turn; the message always goes on to
        /// its window.
        /// </summary>
        public bool PreFilterMessage(ref Message message)
        {
            lock (lock_object)
            {
                switch (message.Msg)
                {
                    case WM_MOUSEMOVE:
                        // Moves are measured on the screen, as each window's client coordinates
                        // have their own origin.
                        Point position = Control.MousePosition;
                        if (has_position)
                        {
                            x += position.X - last_position.X;
                            y += position.Y - last_position.Y;
                        }
                        last_position = position;
                        has_position = true;
                        break;
                    case WM_LBUTTONDOWN:
                    case WM_LBUTTONDBLCLK:
                        Press(0);
                        break;
                    case WM_LBUTTONUP:
                        buttons_down[0] = false;
                        break;
                    case WM_RBUTTONDOWN:
                    case WM_RBUTTONDBLCLK:
                        Press(1);
                        break;
                    case WM_RBUTTONUP:
                        buttons_down[1] = false;
                        break;
                    case WM_MBUTTONDOWN:
                    case WM_MBUTTONDBLCLK:
                        Press(2);
                        break;
                    case WM_MBUTTONUP:
                        buttons_down[2] = false;
                        break;
                    case WM_MOUSEWHEEL:
                        // The high word of WParam: 120 for each notch away from the user.
                        z += (short)((message.WParam.ToInt64() >> 16) & 0xFFFF);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// The movement since the previous poll, and the buttons down now or pressed and released
        /// since the previous poll, so a quick click is not lost.
        /// </summary>
        public MouseState Poll()
        {
            lock (lock_object)
            {
                byte[] buttons = new byte[8];
                for (int i = 0; i < buttons.Length; i++)
                {
                    if (buttons_down[i] || buttons_pressed[i])
                    {
                        buttons[i] = 0x80;
                    }
                    buttons_pressed[i] = false;
                }
                MouseState state = new MouseState(x, y, z, buttons);
                x = 0;
                y = 0;
                z = 0;
                return state;
            }
        }

        private void Press(int button)
        {
            buttons_down[button] = true;
            buttons_pressed[button] = true;
        }
    }
}

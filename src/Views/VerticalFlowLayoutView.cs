/*
 * Lays child controls out in a vertical stack at full width, recomputing positions whenever the
 * view is resized. A single child instead fills the whole view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelleVo.Views
{
    public class VerticalFlowLayoutView : LayoutView
    {
        public VerticalFlowLayoutView()
        {
            this.Resize += new EventHandler(OnResize);
        }

        public override void AddControl(Control control)
        {
            // Adding a control does not lay it out. Positions are set only when a Resize event
            // runs ResizeControls.
            this.Controls.Add(control);
        }

        public void OnResize(object sender, EventArgs args)
        {
            ResizeControls();
        }

        public void ResizeControls()
        {
            int next_y = 0;
            if (this.Controls.Count == 1)
            {
                // A lone child is stretched to the view's size and anchored on all four sides, so
                // it follows later resizes.
                Control control = this.Controls[0];
                control.AutoSize = true;
                control.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                   | AnchorStyles.Left)
                   | AnchorStyles.Right;
                control.Width = this.Size.Width;
                control.Height = this.Size.Height;
                control.Location = new Point(0, 0);
                control.Padding = new Padding(5);
            }
            else
            {
                foreach (Control control in this.Controls)
                {
                    control.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
                    control.Width = this.Size.Width;
                    // Each child is forced to 25 pixels high and placed just below the one before
                    // it. For example, three children land at y = 0, 25 and 50, each keeping its
                    // own X.
                    control.Height = 25;
                    control.Location = new Point(control.Location.X, next_y);
                    next_y += control.Size.Height;
                    control.Padding = new Padding(5);
                }
            }
        }
    }
}

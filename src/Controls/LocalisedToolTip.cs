/*
 * Wraps one shared WinForms ToolTip in named, invisible child controls so that captions can be
 * set, looked up and shown by name. LocalisedToolTip creates the ToolTip, inactive at first, and
 * each CreateToolTip or CreateToolTipAttach call adds a LocalisedToolTipControlContainer to both
 * its Controls collection and a dictionary keyed by name. An attached container gives its caption
 * to the ToolTip for that control and turns the ToolTip on when the mouse enters and off when it
 * leaves. An unattached one only keeps its caption for explicit Show calls. Because every
 * container shares one ToolTip, changing Active or IsBalloon affects all of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelleVo.Utilities;


namespace PelleVo.Controls
{
    public class LocalisedToolTipControlContainer : Control 
    {
        public event EventHandler<EventArguments<int>> MouseEnter;
        public event EventHandler<EventArguments<int>> MouseLeave;

        public ToolTip tool_tip;
        private Control control; 

        public LocalisedToolTipControlContainer(ToolTip tool_tip, Control control, string caption)
            :base()
        {
            this.tool_tip = tool_tip;
            this.control = control;
            Caption = caption;
            // Turning the ToolTip on only while the pointer is over the control keeps it silent
            // elsewhere, since it starts inactive.
            this.control.MouseEnter += new EventHandler(ToolTipActivate);
            this.control.MouseLeave += new EventHandler(ToolTipDeactivate);
        }

        /// <summary>
        /// Without a control, control stays null, so Caption reads and writes only the stored text.
        /// </summary>
        public LocalisedToolTipControlContainer(ToolTip tool_tip, string caption)
            : base()
        {
            this.tool_tip = tool_tip;
            Caption = caption;
        }

        public void Show(Control control, int x, int y, int duration)
        {
            tool_tip.Show(_Caption, control, x, y, duration);
            tool_tip.Show(_Caption, control, x, y, duration);
        }

        public bool IsBalloon
        {
            get
            {
                return tool_tip.IsBalloon;
            }
            set
            {
                tool_tip.IsBalloon = value;
            }
        }

        string _Caption;
        public string Caption
        {
            // When attached, the caption is read back from the ToolTip, so text set on the ToolTip
            // directly for that control also shows here.
            get
            {
                // look up control caption for tool tip
                if (control != null)
                    return tool_tip.GetToolTip(control);

                // not attached to control
                return _Caption;
            }
            set
            {
                // store caption
                _Caption = value;

                if (control != null)
                {
                    // attached to a control so set it
                    tool_tip.SetToolTip(control, value);
                }
            }
        }

        void ToolTipActivate(object sender, EventArgs e)
        {
            // Active belongs to the shared ToolTip, so this enables it for every control it
            // serves.
            tool_tip.Active = true;
        }

        void ToolTipDeactivate(object sender, EventArgs e)
        {
            tool_tip.Active = false;
        }
    }

    public class LocalisedToolTip : UserControl 
    {
        protected ToolTip tool_tip;
        protected Control control;

        Dictionary<string, LocalisedToolTipControlContainer > tooltips;

        public LocalisedToolTip()
            : base()
        {
            tool_tip = new ToolTip();
            tool_tip.Active = false;
            // AutomaticDelay is set first because setting it recalculates AutoPopDelay,
            // InitialDelay and ReshowDelay, which the next lines then override.
            tool_tip.AutomaticDelay = 0;
            // Times are in milliseconds: a tip stays 15 seconds, appears after 250 ms, and
            // reappears after 50 ms when moving between controls.
            tool_tip.AutoPopDelay = 15000;
            tool_tip.InitialDelay = 250;
            tool_tip.ReshowDelay = 50;
            // ShowAlways lets tips appear even when the form is not the active window.
            tool_tip.ShowAlways = true;

            // A zero size and hidden state make this control a host only; it never draws.
            this.Size = new System.Drawing.Size(0, 0);
            this.Visible = false;
            tooltips = new Dictionary<string, LocalisedToolTipControlContainer>();
        }

        public void CreateToolTipAttach(Control control ,string tool_tip_name, string caption)
        {
            LocalisedToolTipControlContainer tt = new LocalisedToolTipControlContainer(tool_tip,control, caption);
            tt.Name = tool_tip_name;
            this.Controls.Add(tt);
            // The indexer replaces an entry with the same name, while the earlier container stays
            // in Controls.
            tooltips[tool_tip_name] = tt;
        }

        public void CreateToolTip(string tool_tip_name, string caption)
        {
            LocalisedToolTipControlContainer tt = new LocalisedToolTipControlContainer(tool_tip,  caption);
            tt.Name = tool_tip_name;
            this.Controls.Add(tt);
            tooltips[tool_tip_name] = tt;
        }

        public void Show(string tool_tip_name, Control control, int x, int y, int duration)
        {
            // An unknown name throws KeyNotFoundException.
            tooltips[tool_tip_name].Show(control, x, y, duration);
        }

        /// <summary>
        /// Searches Controls for an exact type match rather than using the dictionary, and returns
        /// null when no container has that name.
        /// </summary>
        public ToolTip GetToolTip(string tool_tip_name)
        {
            foreach (Control c in this.Controls)
            {
                if (c.Name == tool_tip_name && c.GetType() == typeof(LocalisedToolTipControlContainer))
                {
                    LocalisedToolTipControlContainer contr = (LocalisedToolTipControlContainer)c;
                    return contr.tool_tip;
                }
            }
            return null;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LocalisedToolTip
            // 
            this.Name = "LocalisedToolTip";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
    }


}

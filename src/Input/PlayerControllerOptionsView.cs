/*
 * Presents one player's controller choice and keyboard-and-mouse sensitivity in a group box, and
 * turns control changes into the view's own events. Callers fill the combo with AddController,
 * pick an entry with SetDefaultController and set the slider with SetControllerSensitivity.
 * Picking a controller raises DefaultControllerChanged and enables or disables the sensitivity
 * controls by the device type. Moving the slider raises SensitivityChanged with the raw slider
 * position.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelleVo.Calrivan;
using PelleVo.Utilities;

namespace PelleVo.Input
{
    public partial class PlayerControllerOptionsView : UserControl
    {
        // this needs to contain everything needed to render a view of a controller for a player
        public event EventHandler<EventArguments<int>> SensitivityChanged;
        public event EventHandler<EventArguments<InputController>> DefaultControllerChanged;

        private InputController selected_controller;
        public bool error;

        /// <summary>
        /// Setting this recolours the combo box, pink when true and white when false; the
        /// constructor clears the field directly, so no colour is applied until Error is first set.
        /// </summary>
        public bool Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
                if (error)
                {
                    default_controller_combo.BackColor = Color.FromArgb(255, 127, 127);
                }
                else
                {
                    default_controller_combo.BackColor = Color.White;
                }
            }
        }

        public PlayerControllerOptionsView(string group_box_title)
        {
            InitializeComponent();
            error = false;

            controller_groupbox.Text = group_box_title;

            // create toolips
            Controls.LocalisedToolTip tool_tip = new PelleVo.Controls.LocalisedToolTip();
            tool_tip.CreateToolTipAttach(default_controller_label, "default_controller_tooltip", "Default Controller");
            tool_tip.CreateToolTipAttach(sensitivity_label, "sensitivity_tooltip", "Sensitivity");
            Controls.Add(tool_tip);

            // translate the controls I just built
            Translate.TranslateControls(this, "ui");

            // Handlers are attached only after the controls are built and translated, so nothing
            // done before this point raises either event.
            sensitivity_slider.ValueChanged += OnSensitivityChanged;
            default_controller_combo.SelectedValueChanged += OnDefaultControllerChanged;
        }

        public void AddController(InputController controller)
        {
            // Contains compares with InputController.Equals, so a controller with the same
            // input_name and device guid as one already listed is not added again.
            if (!default_controller_combo.Items.Contains(controller))
            {
                default_controller_combo.Items.Add(controller);
            }
        }

        public void SetDefaultController(InputController controller)
        {
            default_controller_combo.SelectedItem = controller;
        }

        private void OnDefaultControllerChanged(object sender, EventArgs e)
        {
            // The sensitivity controls update only when something subscribes to
            // DefaultControllerChanged and a controller is selected. Subscribers run before that
            // update and receive null when nothing is selected.
            if (DefaultControllerChanged != null)
            {
                DefaultControllerChanged(this, new EventArguments<InputController>(default_controller_combo.SelectedItem as InputController));

                if (default_controller_combo.SelectedIndex >= 0)
                {
                    InputController selected_controller = default_controller_combo.Items[default_controller_combo.SelectedIndex] as InputController;
                    // The selection is kept in the field; the test below needs the device flags to
                    // equal Keyboard | Mouse exactly, so a keyboard-only device or a gamepad
                    // disables the slider and its three labels.
                    this.selected_controller = selected_controller;

                    // enable the sensitivity slider only for the keyboard and mouse controller
                    if (selected_controller.GetInputType() == (InputDeviceType.Keyboard | InputDeviceType.Mouse))
                    {
                        sensitivity_slider.Enabled = true;
                        high_label.Enabled = true;
                        low_label.Enabled = true;
                        sensitivity_label.Enabled = true;
                    }
                    else
                    {
                        sensitivity_slider.Enabled = false;
                        high_label.Enabled = false;
                        low_label.Enabled = false;
                        sensitivity_label.Enabled = false;
                    }
                }
            }            
        }

        public InputController GetSelectedController()
        {
            // Returns null when nothing is selected.
            return default_controller_combo.SelectedItem as InputController;
        }

        private void OnSensitivityChanged(object sender, EventArgs args)
        {
            if (SensitivityChanged != null)
            {
                // The event carries the slider position, from 0 to 900, not the float sensitivity
                // that SetControllerSensitivity takes.
                SensitivityChanged(this, new EventArguments<int>(sensitivity_slider.Value));
            }
        }

        // set slider position from controller set sensitivity
        /// <summary>Sets the control sensitivity slider.</summary>
        public void SetControllerSensitivity(float sensitivity)
        {
            // The float is scaled by 1000, lowered by 100 and clamped to the slider range of 0
            // (the TrackBar default minimum) to 900: 0.5 gives 400, 0.05 gives -50 and is raised
            // to 0, and 1.2 gives 1100 and is cut to 900. A new position raises SensitivityChanged
            // through the ValueChanged handler.
            sensitivity_slider.Value = Math.Min(Math.Max((int)((sensitivity * 1000) - 100), sensitivity_slider.Minimum), sensitivity_slider.Maximum);
        }

        public GroupBox GetGroupBox()
        {
            // The live group box is returned, so changes the caller makes to it show in this view.
            return controller_groupbox;
        }

        private void sensitivity_slider_EnabledChanged(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Lays out two per-player option panels, one above the other, above a reset button, and re-raises
 * their events to its own subscribers. Each panel's DefaultControllerChanged and
 * SensitivityChanged events go to shared forwarding handlers that pass the panel through as
 * sender, so a listener can tell the two players apart. A reset click is forwarded with this
 * control as sender. AddController hands each controller to both panels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PelleVo.Utilities;

namespace PelleVo.Input
{
    public class InputControllerOptionsView : UserControl
    {
        public PlayerControllerOptionsView player_one_controller_options;
        public PlayerControllerOptionsView player_two_controller_options;

        private InputController selected_controller;
        private IContainer components;
        private Button controller_global_settings_defaults_button;

        public event EventHandler<Utilities.EventArguments<int>> SensitivityChanged;
        public event EventHandler<Utilities.EventArguments<int>> VibrationLevelChanged;
        public event EventHandler<Utilities.EventArguments<InputController>> DefaultControllerChanged;
        public event EventHandler DefaultsClicked;        

        public InputControllerOptionsView()
        {
            InitializeComponent();

            player_one_controller_options = new PlayerControllerOptionsView(Translate.GetString("PLAYER_ONE_CONTROLLER_OPTIONS"));
            this.Controls.Add(player_one_controller_options.GetGroupBox());

            player_two_controller_options = new PlayerControllerOptionsView(Translate.GetString("PLAYER_TWO_CONTROLLER_OPTIONS"));
            // Places the second box directly under the first by moving the first's location down
            // by its height, so a first box at (0, 0) with height 180 puts the second at (0, 180).
            player_two_controller_options.GetGroupBox().Location = player_one_controller_options.GetGroupBox().Location + new Size(0, player_one_controller_options.GetGroupBox().Size.Height);
            this.Controls.Add(player_two_controller_options.GetGroupBox());

            player_one_controller_options.DefaultControllerChanged += new EventHandler<Utilities.EventArguments<InputController>>(OnDefaultControllerChanged);
            player_one_controller_options.SensitivityChanged += new EventHandler<Utilities.EventArguments<int>>(OnSensitivityChanged);
            player_two_controller_options.DefaultControllerChanged += new EventHandler<Utilities.EventArguments<InputController>>(OnDefaultControllerChanged);
            player_two_controller_options.SensitivityChanged += new EventHandler<Utilities.EventArguments<int>>(OnSensitivityChanged);            

            Name = "Input";
            new PelleVo.Controls.LocalisedToolTip();
            // Runs after both group boxes are in Controls, so they are part of the tree handed to
            // the translator.
            Translate.TranslateControls(this, "ui");

            // The button is created by InitializeComponent, so this subscription must come after
            // that call.
            this.controller_global_settings_defaults_button.Click += new EventHandler(OnDefaultsClicked);
        }

        private void OnDefaultControllerChanged(Object sender, Utilities.EventArguments<InputController> e)
        {
            // The null check skips raising when nobody has subscribed, which would otherwise throw
            // NullReferenceException.
            if (this.DefaultControllerChanged != null)
                this.DefaultControllerChanged(sender, e);
        }

        private void OnDefaultsClicked(Object sender, EventArgs e)
        {
            // Unlike the other forwarders, this one makes the view the sender rather than the
            // button.
            if (this.DefaultsClicked != null)
                this.DefaultsClicked(this, e);
        }

        private void OnSensitivityChanged(System.Object sender, Utilities.EventArguments<int> args)
        {
            if (this.SensitivityChanged != null)
                this.SensitivityChanged(sender, args);
        }

        private void OnVibrationLevelChanged(System.Object sender, EventArgs args)
        {
        }

        public void AddController(InputController controller)
        {
            // Both panels receive every controller, so the two hold the same controllers.
            player_one_controller_options.AddController(controller);
            player_two_controller_options.AddController(controller);            
        }

        delegate void VoidDelegate();        

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer code assigns it, and only then is it
            // disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.controller_global_settings_defaults_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // controller_global_settings_defaults_button
            // 
            this.controller_global_settings_defaults_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.controller_global_settings_defaults_button.Location = new System.Drawing.Point(0, 364);
            this.controller_global_settings_defaults_button.Name = "controller_global_settings_defaults_button";
            this.controller_global_settings_defaults_button.Size = new System.Drawing.Size(75, 23);
            this.controller_global_settings_defaults_button.TabIndex = 15;
            this.controller_global_settings_defaults_button.Text = "Reset";
            // 
            // InputControllerOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.controller_global_settings_defaults_button);
            this.MinimumSize = new System.Drawing.Size(0, 95);
            this.Name = "InputControllerOptionsView";
            this.Size = new System.Drawing.Size(340, 390);
            this.ResumeLayout(false);    
                                   
        }
        #endregion

    }
}

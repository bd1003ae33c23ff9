namespace PelleVo.Input
{
    partial class PlayerControllerOptionsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.controller_groupbox = new System.Windows.Forms.GroupBox();
            this.default_controller_combo = new System.Windows.Forms.ComboBox();
            this.default_controller_label = new System.Windows.Forms.Label();
            this.low_label = new System.Windows.Forms.Label();
            this.high_label = new System.Windows.Forms.Label();
            this.sensitivity_slider = new System.Windows.Forms.TrackBar();
            this.sensitivity_label = new System.Windows.Forms.Label();
            this.controller_groupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity_slider)).BeginInit();
            this.SuspendLayout();
            // 
            // controller_groupbox
            // 
            this.controller_groupbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controller_groupbox.Controls.Add(this.default_controller_combo);
            this.controller_groupbox.Controls.Add(this.default_controller_label);
            this.controller_groupbox.Controls.Add(this.low_label);
            this.controller_groupbox.Controls.Add(this.high_label);
            this.controller_groupbox.Controls.Add(this.sensitivity_slider);
            this.controller_groupbox.Controls.Add(this.sensitivity_label);
            this.controller_groupbox.Location = new System.Drawing.Point(0, 3);
            this.controller_groupbox.MinimumSize = new System.Drawing.Size(0, 100);
            this.controller_groupbox.Name = "controller_groupbox";
            this.controller_groupbox.Size = new System.Drawing.Size(337, 120);
            this.controller_groupbox.TabIndex = 1;
            this.controller_groupbox.TabStop = false;
            this.controller_groupbox.Text = "Player One Controller";
            // 
            // default_controller_combo
            // 
            this.default_controller_combo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.default_controller_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.default_controller_combo.FormattingEnabled = true;
            this.default_controller_combo.Location = new System.Drawing.Point(149, 25);
            this.default_controller_combo.Name = "default_controller_combo";
            this.default_controller_combo.Size = new System.Drawing.Size(159, 21);
            this.default_controller_combo.TabIndex = 7;
            // 
            // default_controller_label
            // 
            this.default_controller_label.Location = new System.Drawing.Point(9, 28);
            this.default_controller_label.Name = "default_controller_label";
            this.default_controller_label.Size = new System.Drawing.Size(95, 13);
            this.default_controller_label.TabIndex = 15;
            this.default_controller_label.Text = "Default Controller";
            this.default_controller_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // low_label
            // 
            this.low_label.AutoSize = true;
            this.low_label.Location = new System.Drawing.Point(116, 67);
            this.low_label.Name = "low_label";
            this.low_label.Size = new System.Drawing.Size(27, 13);
            this.low_label.TabIndex = 10;
            this.low_label.Text = "Low";
            // 
            // high_label
            // 
            this.high_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.high_label.AutoSize = true;
            this.high_label.Location = new System.Drawing.Point(281, 67);
            this.high_label.Name = "high_label";
            this.high_label.Size = new System.Drawing.Size(29, 13);
            this.high_label.TabIndex = 9;
            this.high_label.Text = "High";
            // 
            // sensitivity_slider
            // 
            this.sensitivity_slider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sensitivity_slider.LargeChange = 100;
            this.sensitivity_slider.Location = new System.Drawing.Point(149, 58);
            this.sensitivity_slider.Margin = new System.Windows.Forms.Padding(0);
            this.sensitivity_slider.Maximum = 900;
            this.sensitivity_slider.Name = "sensitivity_slider";
            this.sensitivity_slider.Size = new System.Drawing.Size(132, 45);
            this.sensitivity_slider.SmallChange = 100;
            this.sensitivity_slider.TabIndex = 8;
            this.sensitivity_slider.TickFrequency = 100;
            this.sensitivity_slider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.sensitivity_slider.EnabledChanged += new System.EventHandler(this.sensitivity_slider_EnabledChanged);
            // 
            // sensitivity_label
            // 
            this.sensitivity_label.Location = new System.Drawing.Point(9, 67);
            this.sensitivity_label.Name = "sensitivity_label";
            this.sensitivity_label.Size = new System.Drawing.Size(95, 13);
            this.sensitivity_label.TabIndex = 7;
            this.sensitivity_label.Text = "Sensitivity";
            this.sensitivity_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PlayerControllerOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.controller_groupbox);
            this.Name = "PlayerControllerOptionsView";
            this.Size = new System.Drawing.Size(340, 131);
            this.controller_groupbox.ResumeLayout(false);
            this.controller_groupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity_slider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox controller_groupbox;
        private System.Windows.Forms.ComboBox default_controller_combo;
        private System.Windows.Forms.Label default_controller_label;
        private System.Windows.Forms.Label low_label;
        private System.Windows.Forms.Label high_label;
        private System.Windows.Forms.TrackBar sensitivity_slider;
        private System.Windows.Forms.Label sensitivity_label;
    }
}

using System.Windows.Forms;

using PelleVo.Input;

namespace PelleVo.Input
{
	public partial class SummaryControllerView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
			this.controller_tab = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.player_two_controller_setting = new System.Windows.Forms.Label();
			this.sensitivity_value = new System.Windows.Forms.Label();
			this.player_one_controller_setting = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.player_two_controller_label = new System.Windows.Forms.Label();
			this.sensitivity_label = new System.Windows.Forms.Label();
			this.player_one_controller_label = new System.Windows.Forms.Label();
			this.controller_tab.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// controller_tab
			// 
			this.controller_tab.Controls.Add(this.panel2);
			this.controller_tab.Controls.Add(this.panel1);
			this.controller_tab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controller_tab.Location = new System.Drawing.Point(0, 0);
			this.controller_tab.Name = "controller_tab";
			this.controller_tab.Size = new System.Drawing.Size(319, 90);
			this.controller_tab.TabIndex = 0;
			this.controller_tab.TabStop = false;
			this.controller_tab.Text = "Controller";
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.player_two_controller_setting);
			this.panel2.Controls.Add(this.sensitivity_value);
			this.panel2.Controls.Add(this.player_one_controller_setting);
			this.panel2.Location = new System.Drawing.Point(174, 20);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(126, 55);
			this.panel2.TabIndex = 2;
			// 
			// player_two_controller_setting
			// 
			this.player_two_controller_setting.AutoSize = true;
			this.player_two_controller_setting.Location = new System.Drawing.Point(4, 27);
			this.player_two_controller_setting.Name = "player_two_controller_setting";
			this.player_two_controller_setting.Padding = new System.Windows.Forms.Padding(3);
			this.player_two_controller_setting.Size = new System.Drawing.Size(56, 19);
			this.player_two_controller_setting.TabIndex = 2;
			this.player_two_controller_setting.Text = "controller";
			this.player_two_controller_setting.UseMnemonic = false;
			// 
			// sensitivity_value
			// 
			this.sensitivity_value.AutoSize = true;
			this.sensitivity_value.Location = new System.Drawing.Point(66, 27);
			this.sensitivity_value.Name = "sensitivity_value";
			this.sensitivity_value.Padding = new System.Windows.Forms.Padding(3);
			this.sensitivity_value.Size = new System.Drawing.Size(52, 19);
			this.sensitivity_value.TabIndex = 1;
			this.sensitivity_value.Text = "Enabled";
			this.sensitivity_value.Visible = false;
			// 
			// player_one_controller_setting
			// 
			this.player_one_controller_setting.AutoSize = true;
			this.player_one_controller_setting.Location = new System.Drawing.Point(4, 4);
			this.player_one_controller_setting.Name = "player_one_controller_setting";
			this.player_one_controller_setting.Padding = new System.Windows.Forms.Padding(3);
			this.player_one_controller_setting.Size = new System.Drawing.Size(56, 19);
			this.player_one_controller_setting.TabIndex = 0;
			this.player_one_controller_setting.Text = "controller";
			this.player_one_controller_setting.UseMnemonic = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.player_two_controller_label);
			this.panel1.Controls.Add(this.sensitivity_label);
			this.panel1.Controls.Add(this.player_one_controller_label);
			this.panel1.Location = new System.Drawing.Point(7, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(165, 55);
			this.panel1.TabIndex = 0;
			// 
			// player_two_controller_label
			// 
			this.player_two_controller_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.player_two_controller_label.Location = new System.Drawing.Point(3, 27);
			this.player_two_controller_label.Name = "player_two_controller_label";
			this.player_two_controller_label.Padding = new System.Windows.Forms.Padding(3);
			this.player_two_controller_label.Size = new System.Drawing.Size(158, 23);
			this.player_two_controller_label.TabIndex = 2;
			this.player_two_controller_label.Text = "Player Two Controller:";
			this.player_two_controller_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// sensitivity_label
			// 
			this.sensitivity_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sensitivity_label.Location = new System.Drawing.Point(3, 23);
			this.sensitivity_label.Name = "sensitivity_label";
			this.sensitivity_label.Padding = new System.Windows.Forms.Padding(3);
			this.sensitivity_label.Size = new System.Drawing.Size(71, 23);
			this.sensitivity_label.TabIndex = 1;
			this.sensitivity_label.Text = "Sensitivity:";
			this.sensitivity_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.sensitivity_label.Visible = false;
			// 
			// player_one_controller_label
			// 
			this.player_one_controller_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.player_one_controller_label.Location = new System.Drawing.Point(3, 4);
			this.player_one_controller_label.Name = "player_one_controller_label";
			this.player_one_controller_label.Padding = new System.Windows.Forms.Padding(3);
			this.player_one_controller_label.Size = new System.Drawing.Size(158, 23);
			this.player_one_controller_label.TabIndex = 0;
			this.player_one_controller_label.Text = "Player One Controller:";
			this.player_one_controller_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SummaryControllerView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.controller_tab);
			this.MinimumSize = new System.Drawing.Size(0, 90);
			this.Name = "SummaryControllerView";
			this.Size = new System.Drawing.Size(319, 90);
			this.controller_tab.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox controller_tab;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label player_one_controller_label;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label player_one_controller_setting;
		private System.Windows.Forms.Label sensitivity_value;
		private System.Windows.Forms.Label sensitivity_label;
		private System.Windows.Forms.Label player_two_controller_setting;
		private System.Windows.Forms.Label player_two_controller_label;
	}
}

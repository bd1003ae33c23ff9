namespace PelleVo.Graphics
{
    partial class SummaryGraphicsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.display_groupbox = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.triplebuffer_value = new System.Windows.Forms.Label();
            this.vsync_value = new System.Windows.Forms.Label();
            this.fullscreen_value = new System.Windows.Forms.Label();
            this.resolution_value = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.triplebuffer_label = new System.Windows.Forms.Label();
            this.vsync_label = new System.Windows.Forms.Label();
            this.fullscreen_label = new System.Windows.Forms.Label();
            this.resolution_label = new System.Windows.Forms.Label();
            this.display_groupbox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // display_groupbox
            // 
            this.display_groupbox.Controls.Add(this.panel2);
            this.display_groupbox.Controls.Add(this.panel1);
            this.display_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.display_groupbox.Location = new System.Drawing.Point(0, 0);
            this.display_groupbox.MinimumSize = new System.Drawing.Size(0, 100);
            this.display_groupbox.Name = "display_groupbox";
            this.display_groupbox.Size = new System.Drawing.Size(441, 135);
            this.display_groupbox.TabIndex = 0;
            this.display_groupbox.TabStop = false;
            this.display_groupbox.Text = "Display";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.triplebuffer_value);
            this.panel2.Controls.Add(this.vsync_value);
            this.panel2.Controls.Add(this.fullscreen_value);
            this.panel2.Controls.Add(this.resolution_value);
            this.panel2.Location = new System.Drawing.Point(174, 19);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(180, 100);
            this.panel2.TabIndex = 1;
            // 
            // triplebuffer_value
            // 
            this.triplebuffer_value.AutoSize = true;
            this.triplebuffer_value.Location = new System.Drawing.Point(3, 73);
            this.triplebuffer_value.Name = "triplebuffer_value";
            this.triplebuffer_value.Padding = new System.Windows.Forms.Padding(3);
            this.triplebuffer_value.Size = new System.Drawing.Size(52, 19);
            this.triplebuffer_value.TabIndex = 3;
            this.triplebuffer_value.Text = "Enabled";
            // 
            // vsync_value
            // 
            this.vsync_value.AutoSize = true;
            this.vsync_value.Location = new System.Drawing.Point(3, 50);
            this.vsync_value.Name = "vsync_value";
            this.vsync_value.Padding = new System.Windows.Forms.Padding(3);
            this.vsync_value.Size = new System.Drawing.Size(52, 19);
            this.vsync_value.TabIndex = 2;
            this.vsync_value.Text = "Enabled";
            // 
            // fullscreen_value
            // 
            this.fullscreen_value.AutoSize = true;
            this.fullscreen_value.Location = new System.Drawing.Point(3, 27);
            this.fullscreen_value.Name = "fullscreen_value";
            this.fullscreen_value.Padding = new System.Windows.Forms.Padding(3);
            this.fullscreen_value.Size = new System.Drawing.Size(52, 19);
            this.fullscreen_value.TabIndex = 1;
            this.fullscreen_value.Text = "Enabled";
            // 
            // resolution_value
            // 
            this.resolution_value.AutoSize = true;
            this.resolution_value.Location = new System.Drawing.Point(3, 4);
            this.resolution_value.Name = "resolution_value";
            this.resolution_value.Padding = new System.Windows.Forms.Padding(3);
            this.resolution_value.Size = new System.Drawing.Size(60, 19);
            this.resolution_value.TabIndex = 0;
            this.resolution_value.Text = "1280x600";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.triplebuffer_label);
            this.panel1.Controls.Add(this.vsync_label);
            this.panel1.Controls.Add(this.fullscreen_label);
            this.panel1.Controls.Add(this.resolution_label);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(165, 100);
            this.panel1.TabIndex = 0;
            // 
            // triplebuffer_label
            // 
            this.triplebuffer_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.triplebuffer_label.Location = new System.Drawing.Point(4, 73);
            this.triplebuffer_label.Name = "triplebuffer_label";
            this.triplebuffer_label.Padding = new System.Windows.Forms.Padding(3);
            this.triplebuffer_label.Size = new System.Drawing.Size(159, 19);
            this.triplebuffer_label.TabIndex = 3;
            this.triplebuffer_label.Text = "Triple-buffer:";
            this.triplebuffer_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vsync_label
            // 
            this.vsync_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vsync_label.Location = new System.Drawing.Point(4, 50);
            this.vsync_label.Name = "vsync_label";
            this.vsync_label.Padding = new System.Windows.Forms.Padding(3);
            this.vsync_label.Size = new System.Drawing.Size(158, 19);
            this.vsync_label.TabIndex = 2;
            this.vsync_label.Text = "Vsync:";
            this.vsync_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // fullscreen_label
            // 
            this.fullscreen_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fullscreen_label.Location = new System.Drawing.Point(4, 27);
            this.fullscreen_label.Name = "fullscreen_label";
            this.fullscreen_label.Padding = new System.Windows.Forms.Padding(3);
            this.fullscreen_label.Size = new System.Drawing.Size(158, 19);
            this.fullscreen_label.TabIndex = 1;
            this.fullscreen_label.Text = "Fullscreen:";
            this.fullscreen_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // resolution_label
            // 
            this.resolution_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resolution_label.Location = new System.Drawing.Point(4, 4);
            this.resolution_label.Name = "resolution_label";
            this.resolution_label.Padding = new System.Windows.Forms.Padding(3);
            this.resolution_label.Size = new System.Drawing.Size(158, 23);
            this.resolution_label.TabIndex = 0;
            this.resolution_label.Text = "Resolution:";
            this.resolution_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SummaryGraphicsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.display_groupbox);
            this.MinimumSize = new System.Drawing.Size(0, 135);
            this.Name = "SummaryGraphicsView";
            this.Size = new System.Drawing.Size(441, 135);
            this.display_groupbox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox display_groupbox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label vsync_label;
        private System.Windows.Forms.Label fullscreen_label;
        private System.Windows.Forms.Label resolution_label;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label vsync_value;
        private System.Windows.Forms.Label fullscreen_value;
        private System.Windows.Forms.Label resolution_value;
        private System.Windows.Forms.Label triplebuffer_value;
        private System.Windows.Forms.Label triplebuffer_label;
    }
}

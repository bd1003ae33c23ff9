/*
 * Shows a "Language:" caption next to the native name of a language given by its LCID. The
 * constructor builds the layout, attaches a tooltip to the caption, and then passes the whole
 * control tree to Translate.TranslateControls with "ui". SetLanguage turns the LCID into a
 * CultureInfo and falls back to "Unknown".
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelleVo.Controls;
using System.Globalization;
using PelleVo.Utilities;

#endregion

namespace PelleVo.Language
{
	/// <summary>
	/// Description of SummaryLanguageView.
	/// </summary>
	public class SummaryLanguageView: UserControl
	{
		
		#region InitializeComponent
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.language_groupbox = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.language_value = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.language_label = new System.Windows.Forms.Label();
			this.language_groupbox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// language_groupbox
			// 
			this.language_groupbox.Controls.Add(this.panel2);
			this.language_groupbox.Controls.Add(this.panel1);
			this.language_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.language_groupbox.Location = new System.Drawing.Point(0, 0);
			this.language_groupbox.Name = "language_groupbox";
			this.language_groupbox.Size = new System.Drawing.Size(348, 70);
			this.language_groupbox.TabIndex = 0;
			this.language_groupbox.TabStop = false;
			this.language_groupbox.Text = "Language";
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right));
			this.panel2.Controls.Add(this.language_value);
			this.panel2.Location = new System.Drawing.Point(175, 19);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(162, 29);
			this.panel2.TabIndex = 1;
			// 
			// language_value
			// 
			this.language_value.AutoSize = true;
			this.language_value.Location = new System.Drawing.Point(3, 4);
			this.language_value.Name = "language_value";
			this.language_value.Padding = new System.Windows.Forms.Padding(3);
			this.language_value.Size = new System.Drawing.Size(60, 19);
			this.language_value.TabIndex = 1;
			this.language_value.Text = "1280x600";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.language_label);
			this.panel1.Location = new System.Drawing.Point(7, 19);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(165, 29);
			this.panel1.TabIndex = 0;
			// 
			// language_label
			// 
			this.language_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.language_label.Location = new System.Drawing.Point(4, 4);
			this.language_label.Name = "language_label";
			this.language_label.Padding = new System.Windows.Forms.Padding(3);
			this.language_label.Size = new System.Drawing.Size(158, 23);
			this.language_label.TabIndex = 0;
			this.language_label.Text = "Language:";
			this.language_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SummaryLanguageView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.language_groupbox);
			this.MinimumSize = new System.Drawing.Size(0, 70);
			this.Name = "SummaryLanguageView";
			this.Size = new System.Drawing.Size(348, 70);
			this.language_groupbox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}



        #endregion

        #region Fields

        private GroupBox language_groupbox;
        private Panel panel2;
        private Panel panel1;
        private Label language_label;
        private Label language_value;

        #endregion

        System.ComponentModel.IContainer components;
		 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so the null check decides whether
			// anything is disposed.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		public SummaryLanguageView():base()
		{
			InitializeComponent();
			
			// need to also explicitly translate the labels
            LocalisedToolTip tool_tip = new LocalisedToolTip();
            tool_tip.CreateToolTipAttach(language_label, @"language_tooltip", "Language");
            // The tooltip host is added before TranslateControls runs, so it is part of the tree
            // passed in.
            this.Controls.Add(tool_tip);

			Translate.TranslateControls(this, "ui");
		}
		
		public void SetLanguage( int lcid )
		{
            try
            {
                // CultureInfo throws for an LCID it does not support, which the catch turns into
                // "Unknown"; for example, 1033 gives "English (United States)".
                CultureInfo culture_info = new CultureInfo(lcid);
				language_value.Text = culture_info.NativeName;
				
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
                language_value.Text = "Unknown";
            }
        }

    }


    
}

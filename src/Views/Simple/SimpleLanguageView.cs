using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using PelleVo.Controls;
using PelleVo.Utilities;

namespace PelleVo.Views.Simple
{
	/// <summary>
	/// The language tab: a list of the game's languages and a reset button. Call Initialise after
	/// construction; until then, control changes raise no events.
	/// </summary>
	public class SimpleLanguageView : UserControl
	{
		private GroupBox language_groupbox;
		private Label language_label;
		private ComboBox language_combo;
		private Button language_defaults_button;
		private IContainer components;

		/// <summary>
		/// The languages in combo order, so a combo index is also an index here.
		/// </summary>
		private List<CultureInfo> languages;

		/// <summary>
		/// Raised with the LCID of the newly chosen language.
		/// </summary>
		public event EventHandler<EventArguments<int>> LanguageChanged;

		/// <summary>
		/// Raised when the reset button is clicked.
		/// </summary>
		public event EventHandler DefaultsClicked;

		/// <summary>
		/// Builds the controls and tooltips, translates the view's text and fills the list with the
		/// languages that ApplicationParameters.SetDefaultLanguage knows.
		/// </summary>
		public SimpleLanguageView()
		{
			InitializeComponent();

			LocalisedToolTip tool_tip = new LocalisedToolTip();
			tool_tip.CreateToolTipAttach(language_label, "language_tooltip", "Language");
			tool_tip.CreateToolTipAttach(language_combo, "language_tooltip", "Language");
			this.Controls.Add(tool_tip);

			Translate.TranslateControls(this, "ui");

			languages = new List<CultureInfo>();
			languages.Add(new CultureInfo("en"));
			languages.Add(new CultureInfo("fr"));
			languages.Add(new CultureInfo("de"));
			languages.Add(new CultureInfo("it"));
			languages.Add(new CultureInfo("es"));

			foreach (CultureInfo culture in languages)
			{
				language_combo.Items.Add(culture.NativeName);
			}
		}

		/// <summary>
		/// Handlers are attached here rather than in the constructor, so setter calls made before
		/// this raise no events. Always returns true.
		/// </summary>
		public bool Initialise()
		{
			language_combo.SelectedIndexChanged += new EventHandler(OnLanguageChanged);
			language_defaults_button.Click += new EventHandler(OnDefaultsClicked);

			return true;
		}

		/// <summary>
		/// Selects the language with the given LCID; one the game does not have clears the
		/// selection. After Initialise, a changed selection raises LanguageChanged.
		/// </summary>
		public void SetLanguage(int lcid)
		{
			int index = -1;

			for (int i = 0; i < languages.Count; i++)
			{
				if (languages[i].LCID == lcid)
				{
					index = i;
				}
			}

			language_combo.SelectedIndex = index;
		}

		private void OnLanguageChanged(object sender, EventArgs e)
		{
			// Clearing the selection reports nothing, since there is no language to store.
			if (LanguageChanged != null && language_combo.SelectedIndex != -1)
			{
				LanguageChanged(this, new EventArguments<int>(languages[language_combo.SelectedIndex].LCID));
			}
		}

		private void OnDefaultsClicked(object sender, EventArgs e)
		{
			if (DefaultsClicked != null)
			{
				DefaultsClicked(this, e);
			}
		}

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
			this.language_groupbox = new System.Windows.Forms.GroupBox();
			this.language_label = new System.Windows.Forms.Label();
			this.language_combo = new System.Windows.Forms.ComboBox();
			this.language_defaults_button = new System.Windows.Forms.Button();
			this.language_groupbox.SuspendLayout();
			this.SuspendLayout();
			// 
			// language_groupbox
			// 
			this.language_groupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right));
			this.language_groupbox.Controls.Add(this.language_label);
			this.language_groupbox.Controls.Add(this.language_combo);
			this.language_groupbox.Location = new System.Drawing.Point(0, 0);
			this.language_groupbox.Name = "language_groupbox";
			this.language_groupbox.Size = new System.Drawing.Size(343, 60);
			this.language_groupbox.TabIndex = 0;
			this.language_groupbox.TabStop = false;
			this.language_groupbox.Text = "Language";
			// 
			// language_label
			// 
			this.language_label.Location = new System.Drawing.Point(6, 27);
			this.language_label.Name = "language_label";
			this.language_label.Size = new System.Drawing.Size(79, 13);
			this.language_label.TabIndex = 0;
			this.language_label.Text = "Language";
			this.language_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// language_combo
			// 
			this.language_combo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right));
			this.language_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.language_combo.FormattingEnabled = true;
			this.language_combo.Location = new System.Drawing.Point(91, 24);
			this.language_combo.Name = "language_combo";
			this.language_combo.Size = new System.Drawing.Size(224, 21);
			this.language_combo.TabIndex = 1;
			// 
			// language_defaults_button
			// 
			this.language_defaults_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.language_defaults_button.Location = new System.Drawing.Point(0, 364);
			this.language_defaults_button.Name = "language_defaults_button";
			this.language_defaults_button.Size = new System.Drawing.Size(75, 23);
			this.language_defaults_button.TabIndex = 2;
			this.language_defaults_button.Text = "Reset";
			this.language_defaults_button.UseVisualStyleBackColor = true;
			// 
			// SimpleLanguageView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.language_groupbox);
			this.Controls.Add(this.language_defaults_button);
			this.MinimumSize = new System.Drawing.Size(0, 90);
			this.Name = "SimpleLanguageView";
			this.Size = new System.Drawing.Size(343, 390);
			this.language_groupbox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

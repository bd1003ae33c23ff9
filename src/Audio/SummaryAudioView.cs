/*
 * Shows the audio levels on the summary tab as read-only text beside their captions, such as "3 /
 * 5". The constructor builds the designer layout, attaches localised tooltips to the two caption
 * labels and then translates the view's text. Callers push each level through its setter, and
 * nothing is read back from the view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PelleVo.Controls;
using PelleVo.Utilities;

namespace PelleVo.Audio
{
	/// <summary>
	/// The audio part of the summary tab: the music and sound-effects levels, each shown as the
	/// slider value out of 5.
	/// </summary>
	public class SummaryAudioView : UserControl
	{
		private GroupBox audio_groupbox;
		private Panel panel1;
		private Label music_volume_label;
		private Label sound_effects_volume_label;
		private Panel panel2;
		private Label music_volume_value;
		private Label sound_effects_volume_value;
		private IContainer components;

		/// <summary>
		/// Builds the tooltips and translates the view's text.
		/// </summary>
		public SummaryAudioView()
		{
			InitializeComponent();

			LocalisedToolTip tool_tip = new LocalisedToolTip();
			tool_tip.CreateToolTipAttach(music_volume_label, "music_volume_tooltip", "Music Volume");
			tool_tip.CreateToolTipAttach(sound_effects_volume_label, "sound_effects_volume_tooltip", "Sound Effects Volume");
			this.Controls.Add(tool_tip);

			// This runs after InitializeComponent, since the controls whose text it replaces exist
			// only from then on.
			Translate.TranslateControls(this, "ui");
		}

		/// <summary>
		/// Shows the music level, for example "3 / 5".
		/// </summary>
		public void SetMusicVolume(int volume)
		{
			// The level is not clamped: any integer is shown as written, so 0 gives "0 / 5".
			music_volume_value.Text = volume + " / 5";
		}

		/// <summary>
		/// Shows the sound-effects level, for example "3 / 5".
		/// </summary>
		public void SetSoundEffectsVolume(int volume)
		{
			sound_effects_volume_value.Text = volume + " / 5";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and only the
			// base disposal runs.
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
			this.audio_groupbox = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.sound_effects_volume_value = new System.Windows.Forms.Label();
			this.music_volume_value = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.sound_effects_volume_label = new System.Windows.Forms.Label();
			this.music_volume_label = new System.Windows.Forms.Label();
			this.audio_groupbox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// audio_groupbox
			// 
			this.audio_groupbox.Controls.Add(this.panel2);
			this.audio_groupbox.Controls.Add(this.panel1);
			this.audio_groupbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.audio_groupbox.Location = new System.Drawing.Point(0, 0);
			this.audio_groupbox.Name = "audio_groupbox";
			this.audio_groupbox.Size = new System.Drawing.Size(441, 90);
			this.audio_groupbox.TabIndex = 0;
			this.audio_groupbox.TabStop = false;
			this.audio_groupbox.Text = "Audio";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.sound_effects_volume_value);
			this.panel2.Controls.Add(this.music_volume_value);
			this.panel2.Location = new System.Drawing.Point(174, 19);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(180, 52);
			this.panel2.TabIndex = 1;
			// 
			// sound_effects_volume_value
			// 
			this.sound_effects_volume_value.AutoSize = true;
			this.sound_effects_volume_value.Location = new System.Drawing.Point(3, 27);
			this.sound_effects_volume_value.Name = "sound_effects_volume_value";
			this.sound_effects_volume_value.Padding = new System.Windows.Forms.Padding(3);
			this.sound_effects_volume_value.Size = new System.Drawing.Size(40, 19);
			this.sound_effects_volume_value.TabIndex = 1;
			this.sound_effects_volume_value.Text = "5 / 5";
			// 
			// music_volume_value
			// 
			this.music_volume_value.AutoSize = true;
			this.music_volume_value.Location = new System.Drawing.Point(3, 4);
			this.music_volume_value.Name = "music_volume_value";
			this.music_volume_value.Padding = new System.Windows.Forms.Padding(3);
			this.music_volume_value.Size = new System.Drawing.Size(40, 19);
			this.music_volume_value.TabIndex = 0;
			this.music_volume_value.Text = "5 / 5";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.sound_effects_volume_label);
			this.panel1.Controls.Add(this.music_volume_label);
			this.panel1.Location = new System.Drawing.Point(6, 19);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(165, 52);
			this.panel1.TabIndex = 0;
			// 
			// sound_effects_volume_label
			// 
			this.sound_effects_volume_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sound_effects_volume_label.Location = new System.Drawing.Point(4, 27);
			this.sound_effects_volume_label.Name = "sound_effects_volume_label";
			this.sound_effects_volume_label.Padding = new System.Windows.Forms.Padding(3);
			this.sound_effects_volume_label.Size = new System.Drawing.Size(158, 19);
			this.sound_effects_volume_label.TabIndex = 1;
			this.sound_effects_volume_label.Text = "Sound Effects Volume:";
			this.sound_effects_volume_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// music_volume_label
			// 
			this.music_volume_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.music_volume_label.Location = new System.Drawing.Point(4, 4);
			this.music_volume_label.Name = "music_volume_label";
			this.music_volume_label.Padding = new System.Windows.Forms.Padding(3);
			this.music_volume_label.Size = new System.Drawing.Size(158, 19);
			this.music_volume_label.TabIndex = 0;
			this.music_volume_label.Text = "Music Volume:";
			this.music_volume_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SummaryAudioView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.audio_groupbox);
			this.MinimumSize = new System.Drawing.Size(0, 90);
			this.Name = "SummaryAudioView";
			this.Size = new System.Drawing.Size(441, 90);
			this.audio_groupbox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

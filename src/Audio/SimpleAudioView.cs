/*
 * Presents a music slider, a sound-effects slider and a reset button, and passes their changes on
 * as the view's own events. The constructor builds the controls, attaches localised tooltips and
 * translates the text. Initialise then hooks each control to a private handler, which hands
 * subscribers the slider's current value. SetMusicVolume and SetSoundEffectsVolume write straight
 * to the sliders, so after Initialise their changes come back through the same events.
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
	/// The audio tab: music and sound-effects sliders from 0 to 5 and a reset button. Call
	/// Initialise after construction; until then, control changes raise no events.
	/// </summary>
	public class SimpleAudioView : UserControl
	{
		private GroupBox audio_groupbox;
		private Label music_volume_label;
		private TrackBar music_volume_slider;
		private Label sound_effects_volume_label;
		private TrackBar sound_effects_volume_slider;
		private Button audio_defaults_button;
		private IContainer components;

		/// <summary>
		/// Raised with the music slider's new value (0 to 5).
		/// </summary>
		public event EventHandler<EventArguments<int>> MusicVolumeChanged;

		/// <summary>
		/// Raised with the sound-effects slider's new value (0 to 5).
		/// </summary>
		public event EventHandler<EventArguments<int>> SoundEffectsVolumeChanged;

		/// <summary>
		/// Raised when the reset button is clicked.
		/// </summary>
		public event EventHandler DefaultsClicked;

		/// <summary>
		/// Builds the controls and tooltips and translates the view's text.
		/// </summary>
		public SimpleAudioView()
		{
			InitializeComponent();

			// One LocalisedToolTip serves all four controls, and each label shares its slider's
			// key, so pointing at either one shows the same text.
			LocalisedToolTip tool_tip = new LocalisedToolTip();
			tool_tip.CreateToolTipAttach(music_volume_label, "music_volume_tooltip", "Music Volume");
			tool_tip.CreateToolTipAttach(music_volume_slider, "music_volume_tooltip", "Music Volume");
			tool_tip.CreateToolTipAttach(sound_effects_volume_label, "sound_effects_volume_tooltip", "Sound Effects Volume");
			tool_tip.CreateToolTipAttach(sound_effects_volume_slider, "sound_effects_volume_tooltip", "Sound Effects Volume");
			this.Controls.Add(tool_tip);

			Translate.TranslateControls(this, "ui");
		}

		/// <summary>
		/// Handlers are attached here rather than in the constructor, so setter calls made before
		/// this raise no events. Always returns true.
		/// </summary>
		public bool Initialise()
		{
			// Calling Initialise a second time adds each handler again, so every change would then
			// be raised twice.
			music_volume_slider.ValueChanged += new EventHandler(OnMusicVolumeChanged);
			sound_effects_volume_slider.ValueChanged += new EventHandler(OnSoundEffectsVolumeChanged);
			audio_defaults_button.Click += new EventHandler(OnDefaultsClicked);

			return true;
		}

		/// <summary>
		/// volume must lie in 0..5. After Initialise, a changed value raises MusicVolumeChanged.
		/// </summary>
		public void SetMusicVolume(int volume)
		{
			// A value outside the slider's range, such as 6, makes the TrackBar throw
			// ArgumentOutOfRangeException. Setting the value it already holds raises no
			// ValueChanged.
			music_volume_slider.Value = volume;
		}

		/// <summary>
		/// volume must lie in 0..5. After Initialise, a changed value raises
		/// SoundEffectsVolumeChanged.
		/// </summary>
		public void SetSoundEffectsVolume(int volume)
		{
			sound_effects_volume_slider.Value = volume;
		}

		private void OnMusicVolumeChanged(object sender, EventArgs e)
		{
			// With no subscribers the event is null, and invoking it would throw
			// NullReferenceException.
			if (MusicVolumeChanged != null)
			{
				// The value is read from the slider when the event fires, so subscribers receive
				// the value a Set call has just written.
				MusicVolumeChanged(this, new EventArguments<int>(music_volume_slider.Value));
			}
		}

		private void OnSoundEffectsVolumeChanged(object sender, EventArgs e)
		{
			if (SoundEffectsVolumeChanged != null)
			{
				SoundEffectsVolumeChanged(this, new EventArguments<int>(sound_effects_volume_slider.Value));
			}
		}

		private void OnDefaultsClicked(object sender, EventArgs e)
		{
			if (DefaultsClicked != null)
			{
				// The sender becomes this view, while the button's own EventArgs are passed on
				// unchanged.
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
			this.audio_groupbox = new System.Windows.Forms.GroupBox();
			this.music_volume_label = new System.Windows.Forms.Label();
			this.music_volume_slider = new System.Windows.Forms.TrackBar();
			this.sound_effects_volume_label = new System.Windows.Forms.Label();
			this.sound_effects_volume_slider = new System.Windows.Forms.TrackBar();
			this.audio_defaults_button = new System.Windows.Forms.Button();
			this.audio_groupbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.music_volume_slider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sound_effects_volume_slider)).BeginInit();
			this.SuspendLayout();
			// 
			// audio_groupbox
			// 
			this.audio_groupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right));
			this.audio_groupbox.Controls.Add(this.music_volume_label);
			this.audio_groupbox.Controls.Add(this.music_volume_slider);
			this.audio_groupbox.Controls.Add(this.sound_effects_volume_label);
			this.audio_groupbox.Controls.Add(this.sound_effects_volume_slider);
			this.audio_groupbox.Location = new System.Drawing.Point(0, 0);
			this.audio_groupbox.Name = "audio_groupbox";
			this.audio_groupbox.Size = new System.Drawing.Size(343, 120);
			this.audio_groupbox.TabIndex = 0;
			this.audio_groupbox.TabStop = false;
			this.audio_groupbox.Text = "Audio";
			// 
			// music_volume_label
			// 
			this.music_volume_label.Location = new System.Drawing.Point(6, 27);
			this.music_volume_label.Name = "music_volume_label";
			this.music_volume_label.Size = new System.Drawing.Size(130, 13);
			this.music_volume_label.TabIndex = 0;
			this.music_volume_label.Text = "Music Volume";
			this.music_volume_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// music_volume_slider
			// 
			this.music_volume_slider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right));
			this.music_volume_slider.LargeChange = 1;
			this.music_volume_slider.Location = new System.Drawing.Point(142, 19);
			this.music_volume_slider.Maximum = 5;
			this.music_volume_slider.Minimum = 0;
			this.music_volume_slider.Name = "music_volume_slider";
			this.music_volume_slider.Size = new System.Drawing.Size(190, 45);
			this.music_volume_slider.TabIndex = 1;
			this.music_volume_slider.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
			// 
			// sound_effects_volume_label
			// 
			this.sound_effects_volume_label.Location = new System.Drawing.Point(6, 77);
			this.sound_effects_volume_label.Name = "sound_effects_volume_label";
			this.sound_effects_volume_label.Size = new System.Drawing.Size(130, 13);
			this.sound_effects_volume_label.TabIndex = 2;
			this.sound_effects_volume_label.Text = "Sound Effects Volume";
			this.sound_effects_volume_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// sound_effects_volume_slider
			// 
			this.sound_effects_volume_slider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right));
			this.sound_effects_volume_slider.LargeChange = 1;
			this.sound_effects_volume_slider.Location = new System.Drawing.Point(142, 69);
			this.sound_effects_volume_slider.Maximum = 5;
			this.sound_effects_volume_slider.Minimum = 0;
			this.sound_effects_volume_slider.Name = "sound_effects_volume_slider";
			this.sound_effects_volume_slider.Size = new System.Drawing.Size(190, 45);
			this.sound_effects_volume_slider.TabIndex = 3;
			this.sound_effects_volume_slider.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
			// 
			// audio_defaults_button
			// 
			this.audio_defaults_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.audio_defaults_button.Location = new System.Drawing.Point(0, 364);
			this.audio_defaults_button.Name = "audio_defaults_button";
			this.audio_defaults_button.Size = new System.Drawing.Size(75, 23);
			this.audio_defaults_button.TabIndex = 4;
			this.audio_defaults_button.Text = "Reset";
			this.audio_defaults_button.UseVisualStyleBackColor = true;
			// 
			// SimpleAudioView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.audio_groupbox);
			this.Controls.Add(this.audio_defaults_button);
			this.MinimumSize = new System.Drawing.Size(0, 150);
			this.Name = "SimpleAudioView";
			this.Size = new System.Drawing.Size(343, 390);
			this.audio_groupbox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.music_volume_slider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sound_effects_volume_slider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}

/*
 * Connects the audio settings tab to the player profile. Initialise builds a volume view and a
 * summary view and places them in the settings manager's audio and summary tabs. It then wires
 * slider changes, profile changes and the defaults button. Volumes are stored in the profile as
 * floats and shown as integer steps, where a step is one fifth of the stored value. Update pushes
 * the stored values into both views. It runs at the end of setup, whenever a profile option
 * changes, and after defaults are applied.
 */
using System;

using PelleVo.Utilities;
using PelleVo.Audio;
using PelleVo.Views;
using PelleVo.Profile;

namespace PelleVo
{
	public class AudioSettingsController : Controller, Observer
	{
		private SimpleAudioView simple_audio_view;
		private SummaryAudioView summary_view;

		private PlayerProfileManager player_profile_controller;
	
		public AudioSettingsController()
		{}
		public bool Initialise()
		{
			// Initialise returns false here before registering or building anything, so a false
			// result leaves no handlers or views behind.
			player_profile_controller = Managers.player_profile_manager;
			if(player_profile_controller == null)
			{
				return false;
			}
			// Registered under "Audio", the same name OnDefaultsClicked invokes, so the view's
			// defaults button ends up in SetDefaults.
			Managers.default_handler_manager.RegisterDefaultHandler("Audio", SetDefaults);

			simple_audio_view = new SimpleAudioView();
			summary_view = new SummaryAudioView();

			// Both views must exist before the call to Update below, because Update writes to each
			// of them.
			simple_audio_view.Initialise();

			// Bind Events
			simple_audio_view.MusicVolumeChanged += SetMusicVolume;
			simple_audio_view.SoundEffectsVolumeChanged += SetSoundEffectsVolume;

			SettingsManager settings_manager = Managers.settings_manager;

			SettingView view = new SettingView("audio_tab", new VerticalFlowLayoutView());
			PelleVo.Utilities.Translate.TranslateControls(view, "ui");
			settings_manager.AddMainView( view );
			view.AddControl( simple_audio_view );

			SettingView summary = settings_manager.GetSettingView("summary_tab");
			summary.AddControl(summary_view);
			
			PelleVo.Controllers.RegisterController<AudioSettingsController>(this);
			// Fills the views from the stored profile values before the profile-change callback is
			// registered, so the first display does not depend on a profile event.
			Update ();

			player_profile_controller.Register(this.OnProfileOptionChanged);

			simple_audio_view.DefaultsClicked += this.OnDefaultsClicked;

			return true;
		}

		private void OnProfileOptionChanged(object sender, EventArguments<string> e)
		{
			Update();
		}

		private void OnDefaultsClicked(object sender, EventArgs e)
		{
			Managers.default_handler_manager.InvokeDefaultHandler("Audio");
		}

		// Sets the music volume
		private void SetMusicVolume(object sender, EventArguments<int> volume)
		{
			// Converts the slider step to the stored float by dividing by 5, so step 5 is stored
			// as 1.0 and step 3 as 0.6; the summary still receives the raw step.
			float volume_float = volume.value / 5.0f;
			player_profile_controller.SetOption<float>("Music_Volume", volume_float);
			summary_view.SetMusicVolume(volume.value);
		}
		private void SetSoundEffectsVolume(object sender, EventArguments<int> volume)
		{
			float volume_float = volume.value / 5.0f;
			player_profile_controller.SetOption<float>("SoundFX_Volume", volume_float);
			summary_view.SetSoundEffectsVolume(volume.value);
		}
		public void Update()
		{
			// Reverses the scaling and truncates toward zero, so a stored 0.6 becomes step 3 and a
			// stored 0.59 becomes step 2.
			int music_volume = (int)(player_profile_controller.GetOption<float>("Music_Volume")*5.0f);
			int sfx_volume = (int)(player_profile_controller.GetOption<float>("SoundFX_Volume")*5.0f);
			simple_audio_view.SetMusicVolume(music_volume);
			simple_audio_view.SetSoundEffectsVolume(sfx_volume);

			summary_view.SetMusicVolume(music_volume);
			summary_view.SetSoundEffectsVolume(sfx_volume);
		}

		public void SetDefaults(DefaultArguments args) 
		{
			// Both volumes reset to 1.0, which Update shows as step 5.
			player_profile_controller.SetOption<float>("Music_Volume", 1.0f);
			player_profile_controller.SetOption<float>("SoundFX_Volume", 1.0f);
			
			Update();
		}

	}
}

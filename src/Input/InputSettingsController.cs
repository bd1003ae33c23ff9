/*
 * Drives the global controller settings page. It builds the controller tab and its global settings
 * sub-tab, adds a summary view, and keeps both players' default controllers, sensitivity and
 * vibration level in step between those views and the player profile. View events write profile
 * options, and a profile change or a SetDefaults call re-reads them through Update. Initialise
 * must run before the other members, because they use the views and profile manager it assigns.
 */
using System;
using System.Windows.Forms;
using PelleVo.Profile;
using PelleVo.Input;
using PelleVo.Views;
using PelleVo.Utilities;

namespace PelleVo.Input
{
	public class InputSettingsController : Controller, Observer
	{
		private InputControllerOptionsView input_controller_options_view;
		private SummaryControllerView summary_view;
		/// <summary>
		/// The profile manager, cached in Initialise.
		/// </summary>
		private PlayerProfileManager player_profile_controller;
		
		public InputSettingsController()
		{

		}
		
		public bool Initialise()
		{		
			player_profile_controller = Managers.player_profile_manager;
			
			//Create UI views
			input_controller_options_view = new InputControllerOptionsView();
			input_controller_options_view.DefaultsClicked += OnDefaultsClicked;
			
			summary_view = new SummaryControllerView();
			
			//Register UI views
			SettingsManager settings_manager = Managers.settings_manager;

			// Registered under "Global Settings", the same name OnDefaultsClicked invokes, so the
			// view's defaults button resets the options that SetDefaults writes.
			Managers.default_handler_manager.RegisterDefaultHandler("Global Settings", SetDefaults);
			
			// Creates the "controller_tab" view, which InputMapperActionSetController.Initialise
			// looks up by this name to add its own tab.
			SettingView controller_tab = new SettingView("controller_tab", new TabLayoutView());
			SettingView controller_tab_global_settings_tab = new SettingView("controller_tab_global_settings_tab", new VerticalFlowLayoutView());
			
			Translate.TranslateControls(controller_tab, "ui");
			Translate.TranslateControls(controller_tab_global_settings_tab, "ui");
			
			settings_manager.AddMainView(controller_tab);
			controller_tab.AddSettingView(controller_tab_global_settings_tab);
			controller_tab_global_settings_tab.AddControl(input_controller_options_view);
			
			settings_manager.GetSettingView("summary_tab").AddControl(summary_view);
			
			input_controller_options_view.SensitivityChanged += SetControllerSensitivity;
			
			input_controller_options_view.VibrationLevelChanged += SetControllerVibrationLevel;
			input_controller_options_view.DefaultControllerChanged += SetDefaultController;
			
			// Fills the views from the profile before the profile listener is registered.
			Update();
		

			
			Controllers.RegisterController<InputSettingsController>(this);
			
			player_profile_controller.Register(OnProfileOptionChanged);

			// Always returns true.
			return true;
		}
		
		private void OnProfileOptionChanged(object sender, PelleVo.Utilities.EventArguments<string> e)
		{
			Update();
		}
		
		private void OnDefaultsClicked(object sender, EventArgs e)
		{
			Managers.default_handler_manager.InvokeDefaultHandler("Global Settings");
		}
		
		//Respond to changes in the PlayerProfile such as the default controller and controller sensitivity for ALL controller mappings
		public void Update()
		{
			UpdateDefaultController();
			UpdateControllerSensitivity(input_controller_options_view.player_one_controller_options, "PlayerOneSensitivity");
			UpdateControllerSensitivity(input_controller_options_view.player_two_controller_options, "PlayerTwoSensitivity");
		}
		
		public void UpdateDefaultController()
		{
			UpdateDefaultController(input_controller_options_view.player_one_controller_options, "singleplayer_controller_guid");
			UpdateDefaultController(input_controller_options_view.player_two_controller_options, "player_two_controller_guid");
		}
		
		public void UpdateDefaultController(PlayerControllerOptionsView controller_options_view, string controller_guid_id)
		{
			
			//Response to changes in input controllers, i.e connecting/disconnecting controllers
			
			string guid = player_profile_controller.GetOption<string>(controller_guid_id);

			
			InputController controller = Managers.input_manager.GetInputController(guid);
			// Falls back to the mouse and keyboard controller when no controller has the profile's
			// guid.
			controller = controller == null ? Managers.input_manager.GetInputController("mousekb") : controller;
				
			// Offers every controller to the options view on each call, so its list follows
			// whatever controllers the input manager currently reports.
			Managers.input_manager.GetInputControllers( new InputControllerVisitor(input_controller_options_view.AddController) );
			
			controller_options_view.SetDefaultController(controller);
			
			// Only the player one option key goes to the summary's default controller; any other
			// key is treated as player two.
			if(controller_guid_id=="singleplayer_controller_guid")
			{
				summary_view.SetDefaultController(controller);
			}
			else
			{
				summary_view.SetPlayerTwoController(controller);
			}
		}
		
		public void UpdateControllerSensitivity(PlayerControllerOptionsView controller_options_view, string sensitivity_id)
		{
			float sensitivity = player_profile_controller.GetOption<float>(sensitivity_id);			
			controller_options_view.SetControllerSensitivity(sensitivity);
		}
		
		public void SetDefaults(DefaultArguments args)
		{
			// Resets both sensitivities to 1, rumble strength to 3 and both player slots to mouse
			// and keyboard, then refreshes the views from these values.
			player_profile_controller.SetOption<float>("PlayerOneSensitivity", 1f);
			player_profile_controller.SetOption<float>("PlayerTwoSensitivity", 1f);			
			player_profile_controller.SetOption<int>("Rumble_Strength", 3);

			player_profile_controller.SetOption<string>("singleplayer_controller_guid", "mousekb");
			player_profile_controller.SetOption<string>("player_two_controller_guid", "mousekb");
			
			Update();
		}
		
		//Synchronise the input controllers sensitivity with the view and active profile
		public void SetControllerSensitivity(object sender, EventArguments<int> args)
		{
			//Setting controller one's sensitivity
			if(sender==input_controller_options_view.player_one_controller_options)
			{
				// Maps the slider value to a sensitivity: 0 gives 0.1, 900 gives 1.0 and 1900
				// gives 2.0.
				float new_sensitivity = (args.value+100f)/1000f;
				float current_sensitivity = player_profile_controller.GetOption<float>("PlayerOneSensitivity");
				
				// Writes only a changed value, so repeating the same slider value leaves the
				// profile untouched.
				if(current_sensitivity!=new_sensitivity)
					player_profile_controller.SetOption<float>("PlayerOneSensitivity", new_sensitivity);
			}
			//Setting controller two's sensitivity			
			else if(sender==input_controller_options_view.player_two_controller_options)
			{
				float new_sensitivity = (args.value+100f)/1000f;
				float current_sensitivity = player_profile_controller.GetOption<float>("PlayerTwoSensitivity");
				
				if(current_sensitivity!=new_sensitivity)
					player_profile_controller.SetOption<float>("PlayerTwoSensitivity", new_sensitivity);
			}
		}
		
		//Synchronise the input controllers vibration level with the view and active profile
		public void SetControllerVibrationLevel(object sender, EventArguments<int> args)
		{
			// Stored as given, with no comparison or range check.
			player_profile_controller.SetOption<int>("Rumble_Strength", args.value);
		}
		
		//Synchronize the input controllers default controller with the view and active profile
		public void SetDefaultController(object sender, EventArguments<InputController> args)
		{
			if(sender==input_controller_options_view.player_one_controller_options)
			{
				// Stores the device guid, the key that UpdateDefaultController later resolves back
				// to a controller.
				player_profile_controller.SetOption<string>("singleplayer_controller_guid", args.value.input_device.GetGuid());
			}
			else if(sender==input_controller_options_view.player_two_controller_options)
			{
				player_profile_controller.SetOption<string>("player_two_controller_guid", args.value.input_device.GetGuid());
			}
					
			// Checks conflicts against the view's selections before Update re-reads the profile.
			CheckConflicts();
			Update();
		}
		
		//Ensure that controllers don't mutually exist in multiple slots. Mouse and keyboard controllers may be shared between slots.
		public void CheckConflicts()
		{
			bool error = false;

			InputController one_controller = input_controller_options_view.player_one_controller_options.GetSelectedController();
			InputController two_controller = input_controller_options_view.player_two_controller_options.GetSelectedController();
			

			// Flags an error only when both slots hold the same controller instance and it has
			// neither the Mouse nor the Keyboard flag. For example, one gamepad in both slots is
			// an error, but mouse and keyboard in both slots is not.
			if(one_controller != null && (one_controller.GetInputType() & (InputDeviceType.Mouse|InputDeviceType.Keyboard)) == 0 && one_controller == two_controller)
				error = true;
			
			// Both slots always show the same flag.
			input_controller_options_view.player_one_controller_options.Error = error;
			input_controller_options_view.player_two_controller_options.Error = error;
		}

	}
}

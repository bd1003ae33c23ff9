/*
 * Lets the user rebind the actions of one action set on one selected input controller at a time,
 * and keeps a layout view in step with that controller's bindings and conflicts. Initialise must
 * run first: it picks the profile's player one controller, classifies each action as analog or
 * digital, hands the action set to every controller and wires the view's events. Selecting an
 * action arms a one-shot timer, which then attaches OnInput to the controller's input type.
 * OnInput stores the first fitting input as the binding and moves the view on. Binding changes
 * come back through OnActionSetChanged, which redraws that binding and re-runs the conflict check.
 */
using System.Collections.Generic;
using System.Threading;
using System;
using PelleVo.Profile;
using PelleVo.Input;
using PelleVo.Utilities;

namespace PelleVo.Input
{
	//Represents a controller that updates and processes input from buttons and axis of a composite action map.
	public class InputMapperActionSetController : Observer
	{
		/// <summary>
		/// The action currently being rebound; when it is null or empty, OnInput ignores all input.
		/// </summary>
		private string selected_action;
	
		private string action_set_name;
		/// <summary>
		/// Input id of the most recent binding made here, so an input that is still held after
		/// being bound is not bound again to the next selected action.
		/// </summary>
		private string last_bind;

	
		private InputController current_controller;
		private InputMapperLayoutView custom_action_map_view;
		/// <summary>
		/// Maps each action name to Analog or Digital and is filled by ParseActionInputTypes;
		/// OnInput and RefreshView index it by action, so it has to hold every action of the set.
		/// </summary>
		private Dictionary<string, InputType> action_input_types;
		/// <summary>
		/// Created once in Initialise and reused, so the same instance is registered and
		/// unregistered with each controller.
		/// </summary>
		private CustomActionSetListener action_set_listener_delegate;
		/// <summary>
		/// Created disarmed, with infinite due time and period; OnSelectedActionChanged arms it for
		/// a single firing.
		/// </summary>
		private Timer change_input_timer;

		/// <summary>
		/// The action set passed to Initialise; OnControllerChanged walks its actions.
		/// </summary>
		private CalrivanActionSet wrapped_action_set;
		
		//Constructor.
		public InputMapperActionSetController()
		{
			custom_action_map_view = new InputMapperLayoutView();
			action_input_types = new Dictionary<string, InputType>();

			last_bind = null;

			change_input_timer = new Timer(OnChangeInputTimerExpire, null, Timeout.Infinite, Timeout.Infinite);
		}
		
		//Changes the notion of which action is currently selected and changes the input listeners accordingly.
		private void OnSelectedActionChanged(object sender, PelleVo.Utilities.EventArguments<string> e)
		{
			selected_action = e.value;
			
			// Stops capture for the old selection straight away, even when no new action is
			// selected, so input cannot be bound to the wrong action.
			Managers.input_manager.RemoveInputListener(current_controller.GetInputType(), OnInput);
			
			if(!string.IsNullOrEmpty(selected_action))
			{
				// Fires once after 250 ms. Reselecting within that time restarts the countdown,
				// and input arriving during it is not captured.
				change_input_timer.Change(250, Timeout.Infinite);
			}


		}
		
		

		#region immediate_mode loop
		/// <summary>
		/// Runs as a System.Threading.Timer callback on a thread-pool thread, not on the thread
		/// that raised the selection change.
		/// </summary>
		private void OnChangeInputTimerExpire(object state)
		{
			System.Console.WriteLine("Listening For Input From: " + current_controller.input_name);
			Managers.input_manager.AddInputListener(current_controller.GetInputType(), OnInput);
		}
		//Action to process UI input from buttons
		private void OnInput(object sender, InputEventArgs arg)
		{
			InputState state = (InputState)arg.state; 
			
			if(string.IsNullOrEmpty(selected_action))
				return;

			string input;
			// Scans the states in dictionary order and handles at most one input per call: it
			// stops at the first binding made or at the first digital press on an analog action.
			foreach(KeyValuePair<string, State> kvp in state)
			{
				input = kvp.Value.input_id.ToString();
				
				if(kvp.Value.IsSet() && input != last_bind)
				{
					// A digital press while an analog action is selected ends capture for that
					// action by unfocusing it. An analog input on a digital action just fails the
					// type test below, and the scan goes on.
					if(action_input_types[selected_action]==InputType.Analog && kvp.Value.type==InputType.Digital)
					{
						custom_action_map_view.UnfocusAction(selected_action);
						break;
					}
						
					// The input type must equal the action's type, and a digital mouse button is
					// accepted only when the view's BoundsCheck for the action passes.
					if( kvp.Value.type == action_input_types[selected_action] && 
						!(kvp.Value.input_device_type==InputDeviceType.Mouse && kvp.Value.type == InputType.Digital && !custom_action_map_view.BoundsCheck(selected_action)) )
					{
						CalrivanActionSetBinding binding = new CalrivanActionSetBinding();
						binding.input = input;
						binding.calrivan_controller_type = current_controller.GetCalrivanControllerType(kvp.Value.input_device_type);
						
						// A restricted input is skipped without ending the scan, so another set
						// input in the same state can still bind.
						if(RestrictedBinding(binding))
							continue;
						
						current_controller.SetBinding(action_set_name, selected_action, binding);
						last_bind = binding.input.Clone() as string;
						
						// Called after SetBinding, so the view advances only once the controller
						// holds the new binding.
						custom_action_map_view.SelectNextInput(selected_action);
	
						break;
					}
				}
			}
			
			
		}
		
		#endregion

		private void SetDefaultsVisitor(InputController controller)
		{
			controller.SetDefaultBindings(action_set_name);
		}
		
		public void SetDefaults()
		{
			// Visits each controller the input manager offers and resets only this action set's
			// bindings on it.
			Managers.input_manager.GetInputControllers(new InputControllerVisitor(SetDefaultsVisitor) );
		}
		
		//Set the current controller when the CustomActionMapView has changed its current controller
		public void OnControllerChanged(object sender, PelleVo.Utilities.EventArguments<InputController> e)
		{		
			// Unregistering from the previous controller first prevents OnActionSetChanged from
			// being raised by two controllers, and its device's input from being bound to the new one.
			if(current_controller!=null)
			{
				current_controller.UnregisterBindingChanges(action_set_name, action_set_listener_delegate);
				Managers.input_manager.RemoveInputListener(current_controller.GetInputType(), OnInput);
			}
		
			current_controller = e.value;
			current_controller.RegisterBindingChanges(action_set_name, action_set_listener_delegate);
			
			// Refills the action list with only those actions for which the new controller holds a
			// binding in this set.
			custom_action_map_view.ClearActions();
			
			bool exists = false;
			foreach(string action in wrapped_action_set.GetActions())
			{
				exists = current_controller.ContainsControllerBinding(action_set_name, action);
				if(exists)
					custom_action_map_view.AddAction(current_controller, action);
			}

			
			RefreshView();
		}
		
		private void OnDefaultsClicked(object sender, EventArgs e)
		{
			// Runs the default handler registered under the action set's name;
			// DefaultHandlerManager does nothing when no handler is registered under that name.
			Managers.default_handler_manager.InvokeDefaultHandler(action_set_name);
		}

		//Refreshes/Refills and entire ActionMap view when the current controller changes. 
		public void RefreshView()
		{
			// Pushes every current binding to the view before the rows are enabled and conflicts
			// are flagged.
			foreach(KeyValuePair<string, CalrivanActionSetBinding> kvp in current_controller.GetBindings(action_set_name))
			{
				string action = kvp.Key;
				CalrivanActionSetBinding binding = kvp.Value;
				custom_action_map_view.SetBinding(action, binding);
			}
			
			bool has_binding;
			foreach(string action in action_input_types.Keys)
			{
				has_binding = current_controller.ContainsControllerBinding(action_set_name, action);
				// An action is enabled only when it is both bound and digital, so analog actions
				// always show as disabled here.
				has_binding = has_binding && action_input_types[action]==InputType.Digital;
				custom_action_map_view.SetActionEnabled(action, has_binding);
			}
			
			CheckConflicts();
		}
	
		//Called from a given CustomActionMapController when a controller's action map changes in some way.
		public void OnActionSetChanged(string action, CalrivanActionSetBinding binding)
		{
			// Updates just the one changed row instead of refilling the view.
			custom_action_map_view.SetBinding(action, binding);	
			CheckConflicts();
		}
		
		private void CheckConflicts()
		{
			string formatted_error=null;
			
			// Collects the distinct actions across all conflict entries; for example, entries {A:
			// [jump, fire], B: [fire, crouch]} give [jump, fire, crouch].
			List<string> action_set_conflicts = new List<string>();
			Dictionary<string, List<string>> conflicts = current_controller.GetConflicts(action_set_name);
			foreach(KeyValuePair<string, List<string>> kvp in conflicts)
			{
				foreach(string action in kvp.Value)
				{
					if(!action_set_conflicts.Contains(action))
						action_set_conflicts.Add(action);
				}
				
			}
			
			// Sets or clears the error flag of every bound action, so flags left by an earlier
			// check are reset.
			foreach(string action in current_controller.GetBindings(action_set_name).Keys)
			{
				custom_action_map_view.SetError(action, action_set_conflicts.Contains(action));
			}
			
			// With exactly one conflict entry, the message names the input of the first
			// conflicting action. Several entries give a generic message. With none,
			// formatted_error stays null and that null is passed to the label.
			if(conflicts.Count==1)
			{
				CalrivanActionSetBinding binding= current_controller.GetBinding(action_set_name, action_set_conflicts[0]);
				
				formatted_error = current_controller.GetFriendlyInputName(binding.input) + Translate.GetString("binded_error_message");					
			}
			else if(conflicts.Count>1)
			{
				formatted_error = Translate.GetString("binded_multiple_error_message") + Translate.GetString("binded_error_message");					
			}
			
			custom_action_map_view.SetErrorLabel(formatted_error);
		}
					
		private void ParseActionInputTypes(CalrivanActionSet action_set)
		{
			
			InputType type;
			foreach(string action in action_set.GetActions())
			{
				// A case-insensitive substring test on the action name: "MoveAnalogX" becomes
				// Analog, and "Jump" becomes Digital.
				type = action.IndexOf("analog", StringComparison.CurrentCultureIgnoreCase)>-1 ? InputType.Analog : InputType.Digital;
				action_input_types[action] = type;
			}
		}
		

		
		public void Update()
		{
			// Reads the same profile option that Initialise uses to choose the starting
			// controller.
			string guid = Managers.player_profile_manager.GetOption<string>("singleplayer_controller_guid");
			
			// Switches only when the profile's player one guid differs from the current device, so
			// repeated profile events do nothing. OnControllerChanged, which the view raises, then
			// takes the new controller from the old one.
			if(!current_controller.input_device.GetGuid().Equals(guid))
			{
				InputController controller = Managers.input_manager.GetInputController(guid);
				
				// Falls back to mouse and keyboard when no controller matches, as Initialise does.
				if(controller == null)
					controller = Managers.input_manager.GetInputController("mousekb");
				
				custom_action_map_view.SetSelectedController(controller);
			}
		}

		public void Initialise( CalrivanActionSet action_set )
		{
			wrapped_action_set=action_set;
			
			string guid = Managers.player_profile_manager.GetOption<string>("singleplayer_controller_guid");			
			current_controller = Managers.input_manager.GetInputController(guid);
			
			if(current_controller == null)			
				current_controller = Managers.input_manager.GetInputController("mousekb");
			

			action_set_name = action_set.Name;
			
			ParseActionInputTypes(action_set);
			
			//Register handlers
			action_set_listener_delegate = new CustomActionSetListener(OnActionSetChanged);	
			
			
			//Add the action set to each controller
			foreach(InputDeviceType key in Managers.input_manager.GetDevices().Keys)
			{
				// Every controller of every device type gets the action set, and each one is
				// offered to the view's controller list.
				foreach(InputController controller in Managers.input_manager.GetInputDevices(key))
				{
					controller.AddActionSet(action_set);
					custom_action_map_view.AddController(controller);
				}
			}
			
			//Register UI events
			custom_action_map_view.ControllerChanged += OnControllerChanged;
			custom_action_map_view.SelectedActionChanged += OnSelectedActionChanged;
			custom_action_map_view.DefaultsClicked += OnDefaultsClicked;
			
			// Runs after the handlers are attached, so that if the view raises ControllerChanged
			// here, OnControllerChanged receives it.
			custom_action_map_view.SetSelectedController(current_controller);	
			
			
			SettingView action_map_view = new SettingView("action_mapping_tab", custom_action_map_view);

			//Add settings views to the settings view manager			
			Managers.settings_manager.AddSettingView(action_map_view);
			
			//Add the action map view to the controllers settings page			
			Managers.settings_manager.GetSettingView("controller_tab").AddSettingView(action_map_view);
			
			// Parent is the SettingView created above, whose constructor adds this view to its
			// controls, so the sizing has to come after that construction.
			custom_action_map_view.Width = custom_action_map_view.Parent.Width;
			custom_action_map_view.Height = custom_action_map_view.Parent.Height;

			RefreshView();
			
			//Register profile events
			Managers.player_profile_manager.Register(OnProfileOptionChanged);
		}
		
		private void OnProfileOptionChanged(object sender, PelleVo.Utilities.EventArguments<string> e)
		{
			// Any profile option change re-checks the player one controller; Update acts only when
			// the guid differs.
			Update();
		}
		
		private bool RestrictedBinding(CalrivanActionSetBinding binding)
		{
			// Returns true for four keyboard identifiers, one DirectInput game controller input
			// and one XInput input. Because && binds tighter than ||, the second test is two
			// separate type-and-input pairs.
			if(binding.calrivan_controller_type == "CalrivanPCKeyboardController" && ( binding.input == "DIK_ESCAPE" || 
																			   binding.input == "DIK_LWIN" || 
																			   binding.input == "DIK_RWIN" || 
																			   binding.input == "DIK_APPS"))
			{
				return true;
			}
			else if(binding.calrivan_controller_type == "CalrivanPCDInputGameController" && binding.input == "CALRIVAN_PC_DINPUT_GAME_DIG_09" ||
					binding.calrivan_controller_type == "CalrivanXInputGameController" && binding.input == "CALRIVAN_XINPUT_START")
			{
				return true;
			}
			
			return false;
		}
	}
}

using System;
using System.Collections.Generic;
using PelleVo.Utilities;

namespace PelleVo.Calrivan
{
    /**
     * @description The difference between CustomActionSet and CalrivanActionSet is that a CustomActionSet
     * is a save file. It has the name of a device in its file name. When data is retrieved from it
     * it will also query a default action set to fill in the gaps for missing keys.
     */
    public class CustomActionSet
    {
        /// <summary>
        /// Raised only by SetBinding, and only when the binding really changes.
        /// </summary>
        public event EventHandler<EventArguments<string, CalrivanActionSetBinding>> BindingChanged;
        private string name;
        private string controller_guid;
        private CalrivanActionSet default_action_set;
        private InputDeviceType input_device_type;
        /// <summary>
        /// Keyed by action name, so each action holds one binding even when the device covers
        /// several controller types.
        /// </summary>
        private Dictionary<string, CalrivanActionSetBinding> custom_bindings;
        
        /// <summary>
        /// Name of the input action set
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="input_device_type"></param>
        /// <param name="controller_guid"></param>
        public CustomActionSet(InputDeviceType input_device_type, string controller_guid)
        {
            custom_bindings = new Dictionary<string, CalrivanActionSetBinding>();
            this.input_device_type = input_device_type;
            this.controller_guid = controller_guid;
        }

        /// <summary>
        /// Return the list of custom bindings.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, CalrivanActionSetBinding> GetCustomBindings()
        {
            return custom_bindings;
        }

        /// <summary>
        /// Load custom bindings from another action set.
        /// </summary>
        /// <param name="action_set"></param>
        private void SetActionSet(CalrivanActionSet action_set)
        {
            // Each flag of InputDeviceType is tested on its own, so a combined device such as
            // mouse plus keyboard gathers bindings for every type it covers.
            Array values = Enum.GetValues(typeof(InputDeviceType));
            string calrivan_controller_type;
            CalrivanActionSetBinding custom_binding;
            foreach (string action in action_set.GetActions())
            {
                foreach (int controller_type in values)
                {
                    if ((input_device_type & (InputDeviceType)controller_type) != 0)
                    {
                        calrivan_controller_type = ToCalrivanControllerType((InputDeviceType)controller_type);
                        if (action_set.ContainsBinding(action, calrivan_controller_type))
                        {
                            custom_binding = new CalrivanActionSetBinding();
                            custom_binding.calrivan_controller_type = calrivan_controller_type.Clone() as string;
                            custom_binding.input = action_set.GetBinding(action, calrivan_controller_type).input.Clone() as string;
                            // A later controller type overwrites an earlier binding of the same
                            // action, so for mouse plus keyboard a keyboard binding wins over a
                            // mouse binding.
                            custom_bindings[action] = custom_binding;
                        }
                    }
                }
            }
            // When a saved set was loaded, actions it lacks are filled from the defaults; the
            // defaults never replace a saved binding.
            if (action_set != default_action_set)
            {
                // Go through default.
                List<string> actions;
                foreach (int controller_type in values)
                {
                    if ((input_device_type & (InputDeviceType)controller_type) != 0)
                    {
                        calrivan_controller_type = ToCalrivanControllerType((InputDeviceType)controller_type);
                        actions = default_action_set.GetActions(calrivan_controller_type);
                        foreach (string action in actions)
                        {
                            if (!custom_bindings.ContainsKey(action))
                            {
                                custom_bindings[action] = new CalrivanActionSetBinding();
                                custom_bindings[action].input = default_action_set.GetBinding(action, calrivan_controller_type).input;
                                custom_bindings[action].calrivan_controller_type = calrivan_controller_type;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convert InputDeviceType to associated CalrivanControllerType
        /// </summary>
        /// <param name="input_device_type"></param>
        /// <returns></returns>
        private string ToCalrivanControllerType(InputDeviceType input_device_type)
        {
            // Flags are tested in the order mouse, gamepad, keyboard, XInput, so a combined value
            // maps to the first match; for mouse plus keyboard that is the mouse type.
            if ((input_device_type & InputDeviceType.Mouse) != 0)
            {
                return "CalrivanPCMouseController";
            }
            else if((input_device_type & InputDeviceType.Gamepad) != 0){
                return "CalrivanPCDInputGameController";
            }
            else if((input_device_type & InputDeviceType.Keyboard) != 0){
                return "CalrivanPCKeyboardController";
            }
            else if((input_device_type & InputDeviceType.XInputGamePad) != 0){
                return "CalrivanXInputGameController";
            }
            // When no flag matches, the result is an empty string.
            return "";
        }

        /// <summary>
        /// Check if this action set is the right calrivan controller type.
        /// </summary>
        /// <param name="input_device_type"></param>
        /// <param name="calrivan_controller_type"></param>
        /// <returns></returns>
        private bool IsCalrivanControllerType(InputDeviceType input_device_type, string calrivan_controller_type)
        {
            // Unlike ToCalrivanControllerType, this needs an exact single flag; a combined value
            // returns false.
            if (input_device_type == InputDeviceType.Mouse)
            {
                return calrivan_controller_type.Equals("CalrivanPCMouseController");
            }
            else if (input_device_type == InputDeviceType.Gamepad)
            {
                return calrivan_controller_type.Equals("CalrivanPCDInputGameController");
            }
            else if (input_device_type == InputDeviceType.Keyboard)
            {
                return calrivan_controller_type.Equals("CalrivanPCKeyboardController");
            }
            else if (input_device_type == InputDeviceType.XInputGamePad)
            {
                return calrivan_controller_type.Equals("CalrivanXInputGameController");
            }
            return false;
        }

        /// <summary>
        /// Save the current state
        /// </summary>
        public void Save()
        {
            // The file name joins the set name and the device guid, so each device keeps its own
            // profile file.
            string filename = Program.game_profile_directory + Name + "_" + controller_guid + ".xml";
            CalrivanActionSet action_set = new CalrivanActionSet();
            action_set.Name = Name + "_" + controller_guid;
            foreach (KeyValuePair<string, CalrivanActionSetBinding> pair in custom_bindings)
            {
                action_set.AddBinding(pair.Key, pair.Value);
            }
            action_set.Save(filename);
        }

        /// <summary>
        /// Load custom action from a file. Typically containing a device name.
        /// In addition also loads a default action set for default mappings.
        /// </summary>
        /// <param name="file"></param>
        public void Load(string file, CalrivanActionSet default_action_set)
        {
            this.default_action_set = default_action_set;
            // When the file yields no set, the defaults are used instead, and the gap filling is
            // then skipped.
            CalrivanActionSet action_set = CalrivanActionSet.Load(file);
            if (action_set != null)
            {
                SetActionSet(action_set);
            }
            else
            {
                SetActionSet(default_action_set);
            }
        }

        /// <summary>
        /// Get custom action set binding.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public CalrivanActionSetBinding GetBinding(string action)
        {
            // Throws KeyNotFoundException when the action has no binding; ContainsBinding can be
            // called first.
            return custom_bindings[action];
        }

        /// <summary>
        /// Check if action set contains binding.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public bool ContainsBinding(string action)
        {
            return custom_bindings.ContainsKey(action);
        }

        /// <summary>
        /// Return the action associated with a specific input.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string GetAction(string input)
        {
            // Returns the first matching action in dictionary order; with clashing inputs the
            // other actions are not reported.
            foreach (KeyValuePair<string, CalrivanActionSetBinding> pair in custom_bindings)
            {
                if (pair.Value.input.Equals(input))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Retrieve the default binding for an input device type
        /// </summary>
        /// <param name="action"></param>
        /// <param name="input_device_type"></param>
        /// <returns></returns>
        public CalrivanActionSetBinding GetBinding(string action, InputDeviceType input_device_type)
        {
            // Looks in the default set, not the custom bindings.
            return default_action_set.GetBinding(action, ToCalrivanControllerType(input_device_type));
        }

        /// <summary>
        /// Get the default binding of a certain action.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public CalrivanActionSetBinding GetDefaultBinding(string action)
        {
            // A mouse plus keyboard set may store an action under the other of the two types, so
            // the default is looked up under the other type when the stored one gives nothing.
            CalrivanActionSetBinding binding = default_action_set.GetBinding(action, custom_bindings[action].calrivan_controller_type);
            if (binding == null)
            {
                if (custom_bindings[action].calrivan_controller_type == "CalrivanPCKeyboardController")
                {
                    binding = default_action_set.GetBinding(action, "CalrivanPCMouseController");
                }
                else if (custom_bindings[action].calrivan_controller_type == "CalrivanPCMouseController")
                {
                    binding = default_action_set.GetBinding(action, "CalrivanPCKeyboardController");
                }
            }
            return binding;
        }

        /// <summary>
        /// Resets action bindings to their default values.
        /// </summary>
        public void ResetDefaults()
        {
            CalrivanActionSetBinding custom_binding;
            CalrivanActionSetBinding default_binding;
            // SetBinding changes the existing binding objects in place and does not change the
            // dictionary, so it is allowed inside this loop.
            foreach (KeyValuePair<string, CalrivanActionSetBinding> pair in custom_bindings)
            {
                custom_binding = new CalrivanActionSetBinding();
                default_binding = GetDefaultBinding(pair.Key);
                // Throws when an action has no default under any tried type, since the default
                // binding is then null.
                custom_binding.input = default_binding.input.Clone() as string;
                custom_binding.calrivan_controller_type = default_binding.calrivan_controller_type.Clone() as string;
                SetBinding(pair.Key, custom_binding);
            }
        }

        /// <summary>
        /// Set an action binding to a specific input
        /// </summary>
        /// <param name="action"></param>
        /// <param name="binding"></param>
        /// <returns></returns>
        public bool SetBinding(string action, CalrivanActionSetBinding binding)
        {
            CalrivanActionSetBinding current_binding = GetBinding(action);
            // The change event fires and true is returned only when the new binding is not equal
            // to the current one.
            if (!current_binding.Equals(binding))
            {
                // The stored binding object is updated rather than replaced, so anyone holding it
                // sees the new values.
                current_binding.input = binding.input;
                current_binding.calrivan_controller_type = binding.calrivan_controller_type;
                if (BindingChanged != null)
                {
                    BindingChanged(this, new EventArguments<string, CalrivanActionSetBinding>(action, current_binding));
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check is this action set has a controller binding for a specific type of controller.
        /// </summary>
        /// <param name="action"></param>
        /// <param name="input_device_type"></param>
        /// <returns></returns>
        public bool ContainsControllerBinding(string action, InputDeviceType input_device_type)
        {
            Array values = Enum.GetValues(typeof(InputDeviceType));
            foreach (int itype in values)
            {
                // Checks the default set per flag and succeeds on the first type that has a
                // binding.
                if ((input_device_type & (InputDeviceType)itype) != 0 && GetBinding(action, (InputDeviceType)itype) != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Return whatever actions have the same binding.
        /// This will return a dictionary which contains the binding as the key
        /// the actions can be used to generate a friendly string if neccessary.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<string>> GetConflicts()
        {
            // Every pair of actions is compared, so the cost grows with the square of the number
            // of bindings. Example: actions A and B both on input "X" give { "X": [A, B] }.
            Dictionary<string, List<string>> conflicts = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<string, CalrivanActionSetBinding> pair in custom_bindings)
            {
                foreach (KeyValuePair<string, CalrivanActionSetBinding> pair2 in custom_bindings)
                {
                    if (!pair.Key.Equals(pair2.Key) && pair.Value.input.Equals(pair2.Value.input))
                    {
                        if (!conflicts.ContainsKey(pair2.Value.input))
                        {
                            conflicts[pair2.Value.input] = new List<string>();
                        }
                        if (!conflicts[pair2.Value.input].Contains(pair.Key))
                        {
                            conflicts[pair2.Value.input].Add(pair.Key);
                        }
                    }
                }
            }
            return conflicts;
        }
    }
}

/*
 * Wraps one InputDevice and keeps three entries per action set name: its custom bindings, the
 * listeners to notify of binding changes, and a saver registered with the save manager.
 * AddActionSet fills the binding and saver entries for a name. Binding changes then flow from the
 * CustomActionSet into OnBindingChanged, which calls that name's listeners and then reports the
 * saver through Program.OnSaveableObjectChanged. Most binding queries index the set dictionary
 * directly, so AddActionSet must have run for a name before it is queried. Controllers are equal
 * when their input_name and device guid match, and they sort by input_name.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using PelleVo;
using PelleVo.Calrivan;
using PelleVo.Utilities;
using PelleVo.Input;

namespace PelleVo
{
    public class InputController : IComparable, IComparer
    {
        // this is the name of the Input Device that will show up in menus
        public string input_name;
        public InputDevice input_device;

        // this is for putting the right type of controller into the bindings file for Calrivan
        string calrivan_controller_type;

        // custom action set data, indexed by action set name
        private Dictionary<string, CustomActionSet> action_sets;
        /// <summary>
        /// Listeners are kept per action set name and can be registered before the set itself is
        /// added.
        /// </summary>
        private Dictionary<string, List<CustomActionSetListener>> action_set_listeners;
        private Dictionary<string, InputControllerActionSetSaver> action_set_savers;

        public InputController(InputDevice input_device)
        {
            this.input_device = input_device;
            action_sets = new Dictionary<string, CustomActionSet>();
            action_set_listeners = new Dictionary<string, List<CustomActionSetListener>>();
            action_set_savers = new Dictionary<string, InputControllerActionSetSaver>();
        }

        public InputDeviceType GetInputType()
        {
            return input_device.GetInputType();
        }

        public string GetFriendlyInputName(string input)
        {
            return input_device.GetFriendlyInputName(input);
        }

        public void SetDefaultBindings(string action_set_name)
        {
            // "all" resets every loaded set, any other name resets only that set, and a name never
            // added does nothing; a set actually named "all" can only be reset together with the
            // others.
            if(action_set_name.Equals("all"))
            {
                foreach(KeyValuePair<string, CustomActionSet> kvp in action_sets)
                {
                    kvp.Value.ResetDefaults();
                }
            }
            else if(action_sets.ContainsKey(action_set_name))
            {
                action_sets[action_set_name].ResetDefaults();
            }
        }

        public void RegisterBindingChanges(string action_set_name, CustomActionSetListener listener)
        {
            // The list is created on first registration; the same listener added twice is called
            // twice per change, and each unregister call removes one of those entries.
            if(!action_set_listeners.ContainsKey(action_set_name))
            {
                action_set_listeners[action_set_name] = new List<CustomActionSetListener>();
            }

            action_set_listeners[action_set_name].Add(listener);
        }

        public void UnregisterBindingChanges(string action_set_name, CustomActionSetListener listener)
        {
            if (action_set_listeners.ContainsKey(action_set_name))
            {
                action_set_listeners[action_set_name].Remove(listener);
            }
        }

        public void AddActionSet(CalrivanActionSet action_set)
        {
            CustomActionSet custom_action_set = new CustomActionSet(input_device.GetInputType(), input_device.GetGuid());
            // The saved bindings are read from "<set name>_<device guid>.xml" directly under
            // game_profile_directory, so each device keeps its own file for each set.
            string custom_action_set_file_name = Program.game_profile_directory + action_set.Name + "_" + input_device.GetGuid() + ".xml";
            custom_action_set.Load(custom_action_set_file_name, action_set);
            // Name has to equal the dictionary key, because OnBindingChanged finds the listeners
            // and the saver by the set's Name.
            custom_action_set.Name = action_set.Name;
            // Adding a set under a name already present replaces the set and saver stored under
            // it.
            action_sets[action_set.Name] = custom_action_set;
            custom_action_set.BindingChanged += OnBindingChanged;

            InputControllerActionSetSaver action_set_saver = new InputControllerActionSetSaver(this, custom_action_set);
            action_set_savers[action_set.Name] = action_set_saver;
            Managers.save_manager.RegisterSaveableModel(action_set_saver);
        }

        public void SetControllerType(string type)
        {
            calrivan_controller_type = type;
        }

        public override bool Equals(object obj)
        {
            // have to do this to fix equals
            if (obj == null || obj.GetType() == typeof(DBNull))
            {
                return false;
            }

            // The exact type must match, so an instance of a derived class never equals an
            // InputController.
            if (obj.GetType() != typeof(InputController))
            {
                return false;
            }

            InputController other = (InputController)obj;

            return input_name.Equals(other.input_name) && input_device.GetGuid().Equals(other.input_device.GetGuid());
        }

        public override int GetHashCode()
        {
            // Equal controllers share input_name, which is what ToString returns, so they also
            // share this hash.
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            return input_name;
        }

        public int CompareTo(object obj)
        {
            if (obj.GetType() != typeof(InputController))
            {
                throw new ArgumentException();
            }

            InputController converted_object = (InputController)obj;

            // Ordering looks only at input_name, so controllers with the same name on different
            // devices compare as 0.
            return input_name.CompareTo(converted_object.input_name);
        }

        public int Compare(object x, object y)
        {
            if (x.GetType() != typeof(InputController))
            {
                throw new ArgumentException();
            }

            if (y.GetType() != typeof(InputController))
            {
                throw new ArgumentException();
            }

            // Both arguments must be InputController instances; the order then comes from
            // x.CompareTo(y).
            return ((InputController)x).CompareTo(y);
        }

        public CalrivanActionSetBinding GetBinding(string action_set_name, string action)
        {
            // This and the other accessors below that index action_sets throw KeyNotFoundException
            // for a set name that AddActionSet never added.
            CustomActionSet action_set = action_sets[action_set_name];
            return action_set.GetBinding(action);
        }
        /// <summary>
        /// Gets the friendly name of the input bound to an action
        /// </summary>
        /// <param name="action_set_name">the name of the action set</param>
        /// <param name="action">the name of the action the input is bound to</param>
        /// <returns></returns>
        public string GetActionBindingString(string action_set_name, string action)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            // The bound input string is passed through the device, so the result is the device's
            // friendly name for it rather than the raw input.
            return input_device.GetFriendlyInputName(action_set.GetBinding(action).input);
        }

        public CalrivanActionSetBinding GetDefaultBinding(string action_set_name, string action)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            return action_set.GetDefaultBinding(action);
        }

        public bool ContainsControllerBinding(string action_set_name, string action, InputDeviceType input_device_type)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            return action_set.ContainsControllerBinding(action, input_device_type);
        }

        public bool ContainsControllerBinding(string action_set_name, string action)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            // This overload checks against the type of this controller's own device.
            return action_set.ContainsControllerBinding(action, input_device.GetInputType());
        }

        public string GetAction(string action_set_name, string input)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            return action_set.GetAction(input);
        }

        /// <summary>
        /// Called when the action set reports that a binding has changed
        /// </summary>
        /// <param name="sender">the action set</param>
        /// <param name="e">the action and the binding</param>
        private void OnBindingChanged(object sender, EventArguments<string, CalrivanActionSetBinding> e)
        {
            CustomActionSet action_set = sender as CustomActionSet;
            // Only events raised by a CustomActionSet are handled; any other sender is ignored.
            if(action_set == null)
            {
                return;
            }

            // notify listeners
            if(action_set_listeners.ContainsKey(action_set.Name))
            {
                foreach(CustomActionSetListener listener in action_set_listeners[action_set.Name])
                {
                    // Listeners get the action and its new binding, and all of them run before the
                    // change is reported for saving.
                    listener(e.first, e.second);
                }
            }

            // The saver is stored under the same name as the set by AddActionSet, so this lookup
            // succeeds for any set added there.
            Program.OnSaveableObjectChanged(this, new SaveArguments(action_set_savers[action_set.Name]));
        }

        public bool SetBinding(string action_set_name, string action, CalrivanActionSetBinding binding)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            return action_set.SetBinding(action, binding);
        }

        /// <summary>
        /// Gets the name of the Calrivan controller class for an input device type.
        /// </summary>
        /// <param name="input_device_type"></param>
        public string GetCalrivanControllerType(InputDeviceType input_device_type)
        {
            // The first matching flag wins. Keyboard | Mouse yields "CalrivanPCMouseController", and no
            // matching flag yields an empty string.
            if ((input_device_type & InputDeviceType.Mouse) != 0)
            {
                return "CalrivanPCMouseController";
            }
            else if ((input_device_type & InputDeviceType.Gamepad) != 0)
            {
                return "CalrivanPCDInputGameController";
            }
            else if ((input_device_type & InputDeviceType.Keyboard) != 0)
            {
                return "CalrivanPCKeyboardController";
            }
            else if ((input_device_type & InputDeviceType.XInputGamePad) != 0)
            {
                return "CalrivanXInputGameController";
            }

            return "";
        }

        /// <summary>
        /// Determines whether the contoller has an input bound to an action.
        /// </summary>
        /// <returns>true if the controller has the binding; otherwise, false.</returns>
        public bool ContainsBinding(string action_set_name, string input)
        {
            CustomActionSet action_set = action_sets[action_set_name];
            // An input counts as bound when the set maps it to some action, that is when GetAction
            // returns non-null.
            return (action_set.GetAction(input) != null);
        }        
        
        public Dictionary<string, List<string>> GetConflicts(string action_set_name)
        {
            return action_sets[action_set_name].GetConflicts();
        }

        /// <summary>
        /// Gets all the bindings for the action set.
        /// </summary>
        public Dictionary<string, CalrivanActionSetBinding> GetBindings(string action_set_name)
        {
            return action_sets[action_set_name].GetCustomBindings();
        }

        public List<CalrivanActionSetBinding> GetBindings(string action_set_name, string input)
        {
            // Scans every custom binding of the set and keeps those whose input equals the one
            // given; an input bound to nothing yields an empty list, and an input used by several
            // bindings yields each of them.
            List<CalrivanActionSetBinding> bindings = new List<CalrivanActionSetBinding>();

            CustomActionSet action_set = action_sets[action_set_name];
            foreach(KeyValuePair<string, CalrivanActionSetBinding> iter in action_set.GetCustomBindings())
            {
                if(iter.Value.input.Equals(input))
                {
                    bindings.Add(iter.Value);
                }
            }

            return bindings;
        }
    }

}

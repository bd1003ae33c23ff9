using System;
using System.Collections.Generic;
using System.Text;
using PelleVo.Calrivan;
using PelleVo.Utilities;

namespace PelleVo.Input
{
    /**
     * @description Object which saves a input controller action set.
     * This object is used while saving the input devices to a common
     * Saveable interface.
     */
    public class InputControllerActionSetSaver : Saveable
    {
        private InputController controller;
        private CustomActionSet action_set;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="action_set"></param>
        public InputControllerActionSetSaver(InputController controller, CustomActionSet action_set)
        {
            this.controller = controller;
            this.action_set = action_set;
        }

        #region Saveable Members

        public void Save()
        {
            action_set.Save();
        }

        /// <summary>
        /// Check if there are any binding errors in this action set.
        /// </summary>
        /// <returns></returns>
        public bool CheckErrors()
        {
            // Any two actions that share an input count as an error and so block a clean save.
            return action_set.GetConflicts().Count > 0;
        }

        /// <summary>
        /// Get list of binding errors. The binding error contains the friendly name of a device, since it can be
        /// very handy to see which device is conflicting.
        /// </summary>
        /// <returns></returns>
        public SaveError GetErrors()
        {
            // The device's input name is added so that clashes on several devices can be told
            // apart.
            string title = Translate.GetString(action_set.Name) + " - " + controller.input_name;
            SaveError action_set_error = new SaveError(title);

            // Go through a full check.
            Dictionary<string, List<string>> conflicts = action_set.GetConflicts();
            string conflict;
            foreach (KeyValuePair<string, List<string>> pair in conflicts)
            {
                // Example: "    - Space <text> jump, fire, " is trimmed to end at "fire".
                conflict = "    - " + controller.GetFriendlyInputName(pair.Key) + " " + Translate.GetString("already_binded_error") + " ";
                foreach (string action in pair.Value)
                {
                    conflict += Translate.GetString(action) + ", ";
                }
                // Trimming removes the trailing comma and space left by the loop.
                conflict = conflict.TrimEnd(new[] { ',', ' ' });
                action_set_error.AddError(conflict);
            }

            return action_set_error;
        }

        #endregion

        /// <summary>
        /// Override for object equality
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            var other = obj as InputControllerActionSetSaver;
            if( other != null)
            {
                // Two savers are equal when both the device name and the set name match.
                // GetHashCode is not overridden, so hashed collections may not see them as equal.
                return this.controller.input_name.Equals(other.controller.input_name)
                    && this.action_set.Name.Equals(other.action_set.Name);
            }
            return false;
        }
    }
}

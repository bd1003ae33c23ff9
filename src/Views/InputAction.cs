/*
 * Pairs a label and a read-only text box for one bindable action and turns raw input into
 * binding-change events. While the text box has focus, OnInput is registered with the input
 * manager for the current controller's input type. It raises BindingChanged for the first set
 * state whose type, analog or digital as taken from the label key, matches and whose input differs
 * from the current binding. SetInput shows a binding's friendly name, bolds the label when the
 * binding differs from the controller's default, and also raises BindingChanged. Error colors the
 * text box and raises ErrorSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PelleVo.Utilities;

namespace PelleVo.Views
{
    public class InputAction
    {
        /// <summary>
        /// Read only by UsesController; AddController appends without checking for duplicates.
        /// </summary>
        List<InputController> controllers;
        InputManager input_manager;
        InputController current_controller;
        /// <summary>
        /// Set from the label key by SetInputActionLabel; OnInput accepts only states of this type.
        /// </summary>
        InputType input_type;

        string action_set_name;
        string input_action;
        bool error;

        Label input_action_label;
        TextBox input_action_binding_textbox;

        public InputAction(InputManager input_manager)
        {
            this.error = false;
            this.current_controller = null;
            this.controllers = new List<InputController>();

            this.input_manager = input_manager;
            this.input_action_label = new Label();
            this.input_action_binding_textbox = new TextBox();

            this.input_action_label.Padding = new Padding(0, 5, 0, 0);
            this.input_action_binding_textbox.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.input_action_label.AutoSize = true;            

            this.input_action_binding_textbox.Enter += new EventHandler(OnBindingTextboxEnter);
            this.input_action_binding_textbox.Leave += new EventHandler(OnBindingTextboxLeave);
            this.input_action_binding_textbox.EnabledChanged += new EventHandler(OnBindingTextboxEnabledChanged);

            // Read-only keeps typing out of the box, and the white back color replaces the grey a
            // read-only TextBox shows by default.
            this.input_action_binding_textbox.ReadOnly = true;
            this.input_action_binding_textbox.BackColor = Color.White;
        }

        public bool Error
        {
            get
            {
                return error;
            }
            set
            {
                // ErrorSet fires on every assignment, even when the value does not change.
                if (value == true)
                    this.input_action_binding_textbox.BackColor = Color.Red;
                else
                    this.input_action_binding_textbox.BackColor = Color.White;

                this.error = value;

                if (this.ErrorSet != null)
                    this.ErrorSet(this, new EventArgs());
            }
        }

        public event EventHandler ErrorSet;

        public event EventHandler<EventArguments<CalrivanActionSetBinding>> BindingChanged;

        public void SetActionSetName(string action_set_name)
        {
            this.action_set_name = action_set_name;
        }

        public void SetInputActionLabel(string text)
        {
            // The check runs on the untranslated key: "STEER_ANALOG" contains "analog" ignoring
            // case and gives Analog, while "JUMP" gives Digital.
            if (text.IndexOf("analog", StringComparison.CurrentCultureIgnoreCase) > -1)
                this.input_type = InputType.Analog;
            else
                this.input_type = InputType.Digital;
            this.input_action_label.Text = Translate.GetString(text);
        }

        public Label GetInputActionLabel()
        {
            return this.input_action_label;
        }

        public TextBox GetInputActionBindingTextbox()
        {
            return this.input_action_binding_textbox;
        }

        public void SetInputAction(string text)
        {
            this.input_action = text;
        }

        public string GetInputAction()
        {
            return this.input_action;
        }

        public bool UsesController(InputController input_controller)
        {
            return this.controllers.Contains(input_controller);
        }

        public void AddController(InputController input_controller)
        {
            this.controllers.Add(input_controller);            
        }

        public void SetInput(string input)
        {
            // A null or empty input clears the box without touching the label font or raising
            // BindingChanged.
            if (String.IsNullOrEmpty(input))
            {
                this.input_action_binding_textbox.Text = "";
                return;
            }

            // Needs current_controller set. The label turns bold when the input differs from the
            // controller's default binding and regular when it matches.
            if (current_controller.GetDefaultBinding(action_set_name, input_action).input.Equals(input))
            {
                this.input_action_label.Font = new Font(this.input_action_label.Font, FontStyle.Regular);
            }
            else
            {
                this.input_action_label.Font = new Font(this.input_action_label.Font, FontStyle.Bold);
            }
            
            input_action_binding_textbox.Text = current_controller.GetFriendlyInputName(input);

            if (this.BindingChanged != null)
            {
                CalrivanActionSetBinding new_action_set_binding = new CalrivanActionSetBinding();
                new_action_set_binding.input = input;
                // Here the controller type comes from the controller's own input type, while
                // OnInput uses the device type of the state that fired.
                new_action_set_binding.calrivan_controller_type = current_controller.GetCalrivanControllerType(current_controller.GetInputType());
                this.BindingChanged(this, new EventArguments<CalrivanActionSetBinding>(new_action_set_binding));
            }
        }

        public void SetController(InputController input_controller)
        {
            // Unhooks OnInput from the old controller's input type; the new controller's listener
            // is added only when the text box next gets focus.
            if (current_controller != null)
                this.input_manager.RemoveInputListener(current_controller.GetInputType(), OnInput);

            this.current_controller = input_controller;
            this.input_action_label.Font = new Font(this.input_action_label.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Takes an Object state, which matches the System.Threading.TimerCallback signature.
        /// </summary>
        public void OnTimerExpire(Object state)
        {
            this.input_action_binding_textbox.BackColor = Color.White;
        }

        public void OnInput(Object sender, InputEventArgs arg)
        {
            // The cast throws InvalidCastException if the event carries anything other than an
            // InputState.
            InputState this_state = (InputState) arg.state;
            foreach (KeyValuePair<String, State> state_pair in this_state)
            {
                String input_id = state_pair.Value.input_id.ToString();

                if (state_pair.Value.IsSet() && state_pair.Value.type == this.input_type)
                {
                    // If the state is set, is of the right type, and is a different input to the current input, set the new input
                    if (current_controller.ContainsControllerBinding(this.action_set_name, this.input_action, state_pair.Value.input_device_type) && !current_controller.GetBinding(this.action_set_name, this.input_action).input.Equals(input_id))
                    {
                        if (this.BindingChanged != null)
                        {
                            CalrivanActionSetBinding new_action_set_binding = new CalrivanActionSetBinding();
                            new_action_set_binding.input = input_id;
                            new_action_set_binding.calrivan_controller_type = current_controller.GetCalrivanControllerType(state_pair.Value.input_device_type);
                            this.BindingChanged(this, new EventArguments<CalrivanActionSetBinding>(new_action_set_binding));
                        }
                        // Stops at the first qualifying state, so one input event raises
                        // BindingChanged at most once.
                        break;
                    }
                }
            }
        }

        private void OnBindingTextboxEnter(Object sender, EventArgs e)
        {
            // Listening lasts only while the text box has focus, and current_controller must be
            // set before the box is entered.
            this.input_manager.AddInputListener(this.current_controller.GetInputType(), OnInput);
        }

        private void OnBindingTextboxLeave(Object sender, EventArgs e)
        {
            this.input_manager.RemoveInputListener(current_controller.GetInputType(), OnInput);
        }

        private void OnBindingTextboxEnabledChanged(Object sender, EventArgs e)
        {
            // Whenever Enabled changes, these colors replace the white or red set by Error.
            if (!this.input_action_binding_textbox.Enabled)
                this.input_action_binding_textbox.BackColor = SystemColors.Control;
            else
                this.input_action_binding_textbox.BackColor = SystemColors.Window;
        }        
    }    
}

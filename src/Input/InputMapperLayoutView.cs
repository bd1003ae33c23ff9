/*
 * Builds a Windows Forms panel with a controller drop-down, a red error line, a Reset button and
 * one row per input action: a translated label beside a read-only text box that shows the bound
 * input. The dictionary input_action_binding_views maps each raw action key to its label and text
 * box pair, and every per-action method looks rows up there. User activity leaves as events.
 * Entering or leaving a text box raises SelectedActionChanged, choosing a controller or resizing
 * raises ControllerChanged, and Reset raises DefaultsClicked. Add controllers before calling
 * SetSelectedController, and select a controller before calling SetBinding, which formats names
 * through current_controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PelleVo.Views;
using PelleVo.Utilities;
using System.Drawing;

namespace PelleVo.Input
{
    public class InputMapperLayoutView : LayoutView
    {
        /// <summary>
        /// The dictionaries are created before InitializeComponent. The Click and
        /// SelectedValueChanged handlers are attached after it, because the button and combo box
        /// only exist once InitializeComponent has run.
        /// </summary>
        public InputMapperLayoutView()
        {
            input_action_binding_views = new Dictionary<string, InputActionBindingControl>();
            action_set_actions = new Dictionary<string, InputAction>();
            InitializeComponent();
            input_mapping_defaults_button.Click += OnDefaultsClicked;
            controller_type_combobox.SelectedValueChanged += OnControllerChanged;
        }

        /// <summary>
        /// Adding an item does not change the selection, so ControllerChanged is not raised here.
        /// </summary>
        public void AddController(InputController controller)
        {
            controller_type_combobox.Items.Add(controller);
        }

        /// <summary>
        /// Clears all the action controls, and disposes of them.
        /// </summary>
        public void ClearActions()
        {
            // Removing the controls takes them off screen before disposal. Clearing the dictionary
            // resets Count, so the next AddAction starts again at row 0.
            controller_input_binding_table.Controls.Clear();
            foreach (InputActionBindingControl binding in input_action_binding_views.Values)
            {
                binding.action_label.Dispose();
                binding.binding_textbox.Dispose();
            }
            input_action_binding_views.Clear();
        }

        public void AddAction(InputController controller, string action)
        {
            // A key that is already present is ignored, so the first row for an action stays and
            // its label is not retranslated.
            if (input_action_binding_views.ContainsKey(action))
                return;

            // Rows are numbered by insertion. With two actions already added, the third goes to
            // row 2, with the label in column 0 and the text box in column 1.
            int row_at = input_action_binding_views.Count;
            InputActionBindingControl binding = new InputActionBindingControl();

            controller_input_binding_table.Controls.Add(binding.action_label, 0, row_at);
            controller_input_binding_table.Controls.Add(binding.binding_textbox, 1, row_at);
            // These handlers run in addition to the colour handlers that InputActionBindingControl
            // attached to the same text box earlier.
            binding.binding_textbox.Enter += OnBindingTextboxEnter;
            binding.binding_textbox.Leave += OnBindingTextboxExit;

            // Only the label shows translated text; the dictionary and the events keep the raw
            // action key.
            binding.action_label.Text = Translate.GetString(action);
            input_action_binding_views[action] = binding;
        }

        /// <summary>
        /// Finds the row whose text box raised Enter by comparing references in a linear scan, and
        /// reports that row's raw action key.
        /// </summary>
        private void OnBindingTextboxEnter(object sender, EventArgs e)
        {
            foreach (var pair in input_action_binding_views)
            {
                if (pair.Value.binding_textbox.Equals(sender))
                {
                    if (SelectedActionChanged != null)
                        SelectedActionChanged(this, new EventArguments<string>(pair.Key));
                }
            }
        }

        /// <summary>
        /// Reports a null key on Leave, so listeners see focus leaving a binding as no action being
        /// selected.
        /// </summary>
        private void OnBindingTextboxExit(object sender, EventArgs e)
        {
            foreach (var pair in input_action_binding_views)
            {
                if (pair.Value.binding_textbox.Equals(sender))
                {
                    if (SelectedActionChanged != null)
                        SelectedActionChanged(this, new EventArguments<string>(null));
                }
            }
        }

        private void OnDefaultsClicked(object sender, EventArgs e)
        {
            if (DefaultsClicked != null)
                DefaultsClicked(this, e);
        }

        /// <summary>
        /// current_controller is refreshed only inside the subscriber check, so with no
        /// ControllerChanged listener it keeps its earlier value. The as cast yields null when the
        /// selected item is not an InputController.
        /// </summary>
        private void OnControllerChanged(object sender, EventArgs e)
        {
            if (ControllerChanged != null)
            {
                current_controller = controller_type_combobox.SelectedItem as InputController;
                ControllerChanged(this, new EventArguments<InputController>(current_controller));   
            }
        }

        /// <summary>
        /// Unknown actions are ignored. Changing Enabled fires the row's EnabledChanged handler,
        /// which recolours the box, and SelectNextInput skips disabled rows.
        /// </summary>
        public void SetActionEnabled(string action, bool enabled)
        {
            if (input_action_binding_views.ContainsKey(action))
            {
                input_action_binding_views[action].binding_textbox.Enabled = enabled;
            }
        }

        /// <summary>
        /// Reads current_controller, so a controller must be selected first. Unknown actions are
        /// ignored.
        /// </summary>
        public void SetBinding(string action, CalrivanActionSetBinding binding)
        {
            if (input_action_binding_views.ContainsKey(action))
            {
                input_action_binding_views[action].binding_textbox.Text = current_controller.GetFriendlyInputName(binding.input);
            }
        }

        /// <summary>
        /// Changing SelectedItem or SelectedIndex raises SelectedValueChanged, so ControllerChanged
        /// may fire during this call. An unknown controller falls back to item 0, which throws
        /// ArgumentOutOfRangeException if the combo box is empty.
        /// </summary>
        public void SetSelectedController(InputController controller)
        {
            if (controller_type_combobox.Items.Contains(controller))
            {
                current_controller = controller;
                controller_type_combobox.SelectedItem = controller;
            }
            else
            {
                controller_type_combobox.SelectedIndex = 0;
                current_controller = controller_type_combobox.SelectedItem as InputController;
            }
        }

        public void SetError(string action, bool error)
        {
            if (!input_action_binding_views.ContainsKey(action))
                return;

            InputActionBindingControl binding = input_action_binding_views[action];
            binding.Error = error;
        }

        /// <summary>
        /// There is no key check here, so an action that was never added throws
        /// KeyNotFoundException.
        /// </summary>
        public void UnfocusAction(string action)
        {
            InputActionBindingControl binding = input_action_binding_views[action];
            binding.action_label.Focus();
        }

        /// <summary>
        /// Converts the screen cursor into the text box's client coordinates. For example, with a
        /// client origin at screen (100, 200) and a 185 by 20 client area, cursor (150, 210)
        /// becomes (50, 10), giving true.
        /// </summary>
        public bool BoundsCheck(string action)
        {
            InputActionBindingControl binding = input_action_binding_views[action];
            Point mouse = binding.binding_textbox.PointToClient(Cursor.Position);
            return binding.binding_textbox.ClientRectangle.Contains(mouse);
        }

        /// <summary>
        /// A null message hides the label; any other string, even an empty one, shows it.
        /// </summary>
        public void SetErrorLabel(string error_message)
        {
            error_label.Text = error_message;
            error_label.Visible = error_message != null;
        }

        /// <summary>
        /// current must have been added, or the lookup throws KeyNotFoundException.
        /// </summary>
        public void SelectNextInput(string current)
        {
            // Select next available input
            InputActionBindingControl binding = input_action_binding_views[current];
            // Steps forward through the parent's tab order, comparing each control against row
            // labels only, so text boxes are passed over. The text box of the first label whose
            // box is enabled gets focus. If GetNextControl runs out and returns null,
            // UnfocusAction runs instead. For example, with rows A, B and C where B is disabled,
            // calling from A focuses C.
            Control next = binding.binding_textbox;
            while (next != null)
            {
                next = next.Parent.GetNextControl(next, true);
                if (next != null)
                {
                    foreach (var pair in input_action_binding_views)
                    {
                        if (pair.Value.action_label.Equals(next) && pair.Value.binding_textbox.Enabled)
                        {
                            pair.Value.binding_textbox.Focus();
                            return;
                        }
                    }
                }
            }

            UnfocusAction(current);
        }

        /// <summary>
        /// Places the combo box, error label and binding table in rows of 28, 18 and 101 pixels of
        /// a one-column table inside the group box. The binding table's two columns take equal
        /// percentage shares. SizeChanged is hooked only after this.Size is set, so the initial
        /// sizing does not raise ControllerChanged.
        /// </summary>
        private void InitializeComponent()
        {
            controller_input_table = new TableLayoutPanel();
            controller_input_binding_table = new TableLayoutPanel();
            controller_type_combobox = new ComboBox();
            error_label = new Label();
            input_mapping_defaults_button = new Button();
            input_mapping_groupbox = new GroupBox();
            controller_input_table.SuspendLayout();
            input_mapping_groupbox.SuspendLayout();
            SuspendLayout();
            // 
            // controller_input_table
            // 
            controller_input_table.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            controller_input_table.ColumnCount = 1;
            controller_input_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            controller_input_table.Controls.Add(controller_input_binding_table, 0, 2);
            controller_input_table.Controls.Add(controller_type_combobox, 0, 0);
            controller_input_table.Controls.Add(error_label, 0, 1);
            controller_input_table.Location = new System.Drawing.Point(6, 19);
            controller_input_table.Name = "controller_input_table";
            controller_input_table.RowCount = 3;
            controller_input_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            controller_input_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            controller_input_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 101F));
            controller_input_table.Size = new System.Drawing.Size(293, 184);
            controller_input_table.TabIndex = 0;
            // 
            // controller_input_binding_table
            // 
            controller_input_binding_table.AutoScroll = true;
            controller_input_binding_table.AutoSize = true;
            controller_input_binding_table.ColumnCount = 2;
            controller_input_binding_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0.5F));
            controller_input_binding_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0.5F));
            controller_input_binding_table.Dock = DockStyle.Fill;
            controller_input_binding_table.Location = new System.Drawing.Point(3, 49);
            controller_input_binding_table.Name = "controller_input_binding_table";
            controller_input_binding_table.Padding = new Padding(5, 0, 5, 0);
            controller_input_binding_table.Size = new System.Drawing.Size(287, 132);
            controller_input_binding_table.TabIndex = 1;
            // 
            // controller_type_combobox
            // 
            controller_type_combobox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            controller_type_combobox.DropDownStyle = ComboBoxStyle.DropDownList;
            controller_type_combobox.FormattingEnabled = true;
            controller_type_combobox.Location = new System.Drawing.Point(3, 3);
            controller_type_combobox.Name = "controller_type_combobox";
            controller_type_combobox.Size = new System.Drawing.Size(287, 21);
            controller_type_combobox.TabIndex = 16;
            // 
            // error_label
            // 
            error_label.AutoSize = true;
            error_label.Dock = DockStyle.Top;
            error_label.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            error_label.ForeColor = Color.Red;
            error_label.Location = new System.Drawing.Point(3, 28);
            error_label.Name = "error_label";
            error_label.Padding = new Padding(0, 2, 0, 0);
            error_label.Size = new System.Drawing.Size(287, 15);
            error_label.TabIndex = 2;
            error_label.Text = "label1";
            error_label.TextAlign = ContentAlignment.TopCenter;
            error_label.Visible = false;
            // 
            // input_mapping_defaults_button
            // 
            input_mapping_defaults_button.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            input_mapping_defaults_button.Location = new System.Drawing.Point(5, 220);
            input_mapping_defaults_button.Name = "input_mapping_defaults_button";
            input_mapping_defaults_button.Size = new System.Drawing.Size(75, 23);
            input_mapping_defaults_button.TabIndex = 17;
            input_mapping_defaults_button.Text = "Reset";
            input_mapping_defaults_button.UseVisualStyleBackColor = true;
            // 
            // input_mapping_groupbox
            // 
            input_mapping_groupbox.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right));
            input_mapping_groupbox.Controls.Add(controller_input_table);
            input_mapping_groupbox.Location = new System.Drawing.Point(5, 5);
            input_mapping_groupbox.Name = "input_mapping_groupbox";
            input_mapping_groupbox.Size = new System.Drawing.Size(305, 209);
            input_mapping_groupbox.TabIndex = 17;
            input_mapping_groupbox.TabStop = false;
            input_mapping_groupbox.Text = "Input Mapping";
            // 
            // InputMapperLayoutView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(input_mapping_groupbox);
            this.Controls.Add(input_mapping_defaults_button);
            this.Name = "InputMapperLayoutView";
            this.Padding = new Padding(5);
            this.Size = new System.Drawing.Size(318, 247);
            this.SizeChanged += InputMapperLayoutView_SizeChanged;
            controller_input_table.ResumeLayout(false);
            controller_input_table.PerformLayout();
            input_mapping_groupbox.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Every resize re-raises ControllerChanged with current_controller, which stays null until
        /// a controller has been selected.
        /// </summary>
        private void InputMapperLayoutView_SizeChanged(object sender, EventArgs e)
        {
            if (ControllerChanged != null)
                ControllerChanged(this, new EventArguments<InputController>(current_controller));
        }

        /// <summary>
        /// Owns the colouring of one row's text box, which depends on the error flag, focus and
        /// enabled state. The error colour wins over focus in the Error setter and on Leave, while
        /// Enter always shows the focus colour.
        /// </summary>
        public class InputActionBindingControl
        {
            public Label action_label;
            public TextBox binding_textbox;
            bool error;

            public InputActionBindingControl()
            {
                error = false;

                //
                // Action Binding Label
                //
                action_label = new Label();
                action_label.AutoSize = true;
                action_label.Padding = new Padding(0, 5, 0, 0);

                //
                // Binding TextBox
                //
                binding_textbox = new TextBox();
                // TabStop false keeps the Tab key off binding boxes, and ReadOnly leaves
                // SetBinding as the writer of the text. The empty ContextMenu replaces the default
                // edit menu, so a right-click offers no commands.
                binding_textbox.TabStop = false;
                binding_textbox.Multiline = true;
                binding_textbox.AcceptsTab = true;
                binding_textbox.ReadOnly = true;
                binding_textbox.ContextMenu = new ContextMenu();
                binding_textbox.BackColor = Color.White;
                binding_textbox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                binding_textbox.Enter += OnBindingTextboxEnter;
                binding_textbox.Leave += OnBindingTextboxLeave;
                binding_textbox.EnabledChanged += OnBindingEnabledChanged;
                // Only the width is fixed; the height stays the default one the new TextBox
                // already has.
                binding_textbox.Size = new Size(185, binding_textbox.Size.Height);
            }

            public bool Error
            {
                get { return error; }
                // Setting the flag recolours at once: the error colour when true, otherwise the
                // focus colour if the box has focus, else white.
                set
                {
                    error = value;
                    if (error)
                        binding_textbox.BackColor = Color.FromArgb(255, 127, 127);
                    else if (binding_textbox.Focused)
                        binding_textbox.BackColor = Color.FromArgb(193, 255, 200);
                    else
                        binding_textbox.BackColor = Color.White;
                }
            }

            /// <summary>
            /// Disabled bindings take the standard control grey, and enabled ones return to the
            /// error colour while in error, else to the window colour.
            /// </summary>
            private void OnBindingEnabledChanged(object sender, EventArgs e)
            {
                if (!binding_textbox.Enabled)
                    binding_textbox.BackColor = SystemColors.Control;
                else if (error)
                    binding_textbox.BackColor = Color.FromArgb(255, 127, 127);
                else
                    binding_textbox.BackColor = SystemColors.Window;
            }

            /// <summary>
            /// Shows the focus colour even for a row in error; the error colour returns on Leave or
            /// when Error is set again.
            /// </summary>
            private void OnBindingTextboxEnter(object sender, EventArgs e)
            {
                binding_textbox.BackColor = Color.FromArgb(193, 255, 200);
            }

            private void OnBindingTextboxLeave(object sender, EventArgs e)
            {
                if (error)
                    binding_textbox.BackColor = Color.FromArgb(255, 127, 127);
                else
                    binding_textbox.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Carries the raw key of the entered action, or null when a box is left.
        /// </summary>
        public event EventHandler<EventArguments<string>> SelectedActionChanged;
        public event EventHandler<EventArguments<InputController>> ControllerChanged;
        public event EventHandler DefaultsClicked;

        private Dictionary<string, InputActionBindingControl> input_action_binding_views;
        private Dictionary<string, InputAction> action_set_actions;
        /// <summary>
        /// Written by SetSelectedController and OnControllerChanged; read by SetBinding and the
        /// SizeChanged handler.
        /// </summary>
        private InputController current_controller;
        private InputActionBindingControl focused_binding;
        private TableLayoutPanel controller_input_table;
        private ComboBox controller_type_combobox;
        private Button input_mapping_defaults_button;
        private GroupBox input_mapping_groupbox;
        private Label error_label;
        private TableLayoutPanel controller_input_binding_table;
    }
}

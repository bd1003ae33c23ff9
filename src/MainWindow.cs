/*
 * The settings editor window: a banner, a main tab view, a hidden error panel and a row of
 * buttons. Initialise must be called after construction: it builds the controls, registers the
 * view with the settings manager, subscribes to save-manager events and initialises each settings
 * controller. The Apply button's enabled state tracks unsaved changes. It is switched by
 * save-manager events, by saves, by the error panel and by closing. Closing writes a registry
 * marker and asks about unsaved changes, and launching the game closes the application first.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using PelleVo.Input;
using PelleVo.Utilities;

namespace PelleVo
{
	public class MainWindow : Form
	{
		private System.ComponentModel.IContainer components;

		#region Form Controls
		private System.Windows.Forms.Button apply_button;
		private System.Windows.Forms.Button reset_all_button;
		private System.Windows.Forms.Button exit_button;
		private System.Windows.Forms.Button launch_game_button;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label save_error_label;
		private System.Windows.Forms.PictureBox banner_pct;
		private System.Windows.Forms.Button continue_button;
		#endregion

		#region Form Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
		
		#region Hardware Settings Controllers
		private GraphicsSettingsController graphics_settings;
		private AudioSettingsController audio_settings;
		private LanguageSettingsController language_settings;
		private InputSettingsController input_settings;
		#endregion

		public ErrorDialog error_control;
		private Dictionary<string, Dictionary<string, Control>> views;

		#region Form Window Code
		private void InitializeComponent()
		{	
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.apply_button = new System.Windows.Forms.Button();
			this.reset_all_button = new System.Windows.Forms.Button();
			this.exit_button = new System.Windows.Forms.Button();
			this.launch_game_button = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.continue_button = new System.Windows.Forms.Button();
			this.save_error_label = new System.Windows.Forms.Label();
			this.banner_pct = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.banner_pct)).BeginInit();
			this.SuspendLayout();
			// 
			// apply_button
			// 
			this.apply_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.apply_button.Enabled = false;
			this.apply_button.Location = new System.Drawing.Point(328, 10);
			this.apply_button.Name = "apply_button";
			this.apply_button.Size = new System.Drawing.Size(75, 23);
			this.apply_button.TabIndex = 2;
			this.apply_button.Text = "Apply";
			this.apply_button.UseVisualStyleBackColor = true;
			this.apply_button.Click += new System.EventHandler(this.apply_button_Click);
			// 
			// reset_all_button
			// 
			this.reset_all_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.reset_all_button.Location = new System.Drawing.Point(2, 10);
			this.reset_all_button.Name = "reset_all_button";
			this.reset_all_button.Size = new System.Drawing.Size(75, 23);
			this.reset_all_button.TabIndex = 0;
			this.reset_all_button.Text = "Reset All";
			this.reset_all_button.UseVisualStyleBackColor = true;
			this.reset_all_button.Click += new System.EventHandler(this.OnDefaultsClicked);
			// 
			// exit_button
			// 
			this.exit_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.exit_button.Location = new System.Drawing.Point(407, 10);
			this.exit_button.Name = "exit_button";
			this.exit_button.Size = new System.Drawing.Size(75, 23);
			this.exit_button.TabIndex = 6;
			this.exit_button.Text = "Exit";
			this.exit_button.UseVisualStyleBackColor = true;
			this.exit_button.Click += new System.EventHandler(this.exit_button_Click);
			// 
			// launch_game_button
			// 
			this.launch_game_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.launch_game_button.Location = new System.Drawing.Point(117, 10);
			this.launch_game_button.Name = "launch_game_button";
			this.launch_game_button.Size = new System.Drawing.Size(85, 23);
			this.launch_game_button.TabIndex = 1;
			this.launch_game_button.Text = "Launch Game";
			this.launch_game_button.UseVisualStyleBackColor = true;
			this.launch_game_button.Click += new System.EventHandler(this.launch_game_button_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 78);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(484, 218);
			this.tableLayoutPanel1.TabIndex = 8;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.continue_button);
			this.panel1.Controls.Add(this.save_error_label);
			this.panel1.Controls.Add(this.reset_all_button);
			this.panel1.Controls.Add(this.exit_button);
			this.panel1.Controls.Add(this.launch_game_button);
			this.panel1.Controls.Add(this.apply_button);
			this.panel1.Location = new System.Drawing.Point(0, 185);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(484, 33);
			this.panel1.TabIndex = 0;
			// 
			// continue_button
			// 
			this.continue_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.continue_button.Location = new System.Drawing.Point(406, 10);
			this.continue_button.Name = "continue_button";
			this.continue_button.Size = new System.Drawing.Size(75, 23);
			this.continue_button.TabIndex = 3;
			this.continue_button.Text = "Continue";
			this.continue_button.UseVisualStyleBackColor = true;
			this.continue_button.Visible = false;
			this.continue_button.Click += new System.EventHandler(this.continue_button_Click);
			// 
			// save_error_label
			// 
			this.save_error_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.save_error_label.AutoEllipsis = true;
			this.save_error_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.save_error_label.ForeColor = System.Drawing.Color.Red;
			this.save_error_label.Location = new System.Drawing.Point(235, 15);
			this.save_error_label.Name = "save_error_label";
			this.save_error_label.Size = new System.Drawing.Size(84, 13);
			this.save_error_label.TabIndex = 8;
			this.save_error_label.Text = "1 Conflict(s)";
			this.save_error_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.save_error_label.Visible = false;
			this.save_error_label.Click += new System.EventHandler(this.save_error_label_Click);
			// 
			// banner_pct
			// 
			this.banner_pct.Dock = System.Windows.Forms.DockStyle.Top;
			this.banner_pct.ErrorImage = null;
            this.banner_pct.Image = global::PelleVo.Properties.Resources.banner;
			this.banner_pct.InitialImage = null;
			this.banner_pct.Location = new System.Drawing.Point(0, 0);
			this.banner_pct.Name = "banner_pct";
			this.banner_pct.Size = new System.Drawing.Size(508, 67);
			this.banner_pct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.banner_pct.TabIndex = 9;
			this.banner_pct.TabStop = false;
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(508, 308);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.banner_pct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PROJ Settings Editor";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.banner_pct)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion		

		#region SourceSettingsEditor Initialisation
		/// <summary>
		/// Created with the form but sized and placed only in Initialise, which puts it in row 0 of
		/// the table.
		/// </summary>
		private SettingView MainView = new SettingView("MainView", new PelleVo.Views.TabLayoutView());

		public MainWindow()
		{
			FormClosing += new FormClosingEventHandler(OnFormClosing);
			// Created here because Initialise configures and places it, and the closing and Apply
			// handlers read its visibility.
			error_control = new ErrorDialog();
		}

		/// <summary>
		/// Handles application shutdown
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			WriteInitialisedRegistryValue();
			// The return value is ignored here; cancelling goes through e.
			ShowExitDialog(e);
		}

		/// <summary>
		/// Displays an exit dialog if there are unsaved changes.  
        /// It also saves the changes on request if there are no conflicts remaining
		/// </summary>
		private bool ShowExitDialog(FormClosingEventArgs e)
		{
			bool result = true;
			string save_changes_text = Translate.GetString("save_changes_text");
			string save_changes_title = Translate.GetString("save_changes_title");
			MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;
			if(Managers.save_manager.Error)
			{
				save_changes_text = Translate.GetString("save_changes_text_error");
				save_changes_title = Translate.GetString("save_changes_title_error");
				// With errors the dialog offers only Yes and No. Yes keeps the window open and No
				// closes it without saving.
				buttons = MessageBoxButtons.YesNo;
			}
			// With no pending changes and no errors, no dialog is shown and the close goes ahead.
			if(this.apply_button.Enabled || Managers.save_manager.Error)
			{
				DialogResult d = MessageBox.Show(save_changes_text,
													save_changes_title,
													buttons,
													MessageBoxIcon.Question);
				if(d == DialogResult.Yes)
				{
                    // If there are actually errors, keep the window open
					if(Managers.save_manager.Error)
					{
						result = false;
					}
					else
					{
						Managers.save_manager.Save();
					}
				}
				else if(d == DialogResult.Cancel)
				{
					result = false;
				}
			}
			if(result == false)
			{
				// Callers may pass null, in which case only the return value reports the outcome.
				if(e != null)
				{
					e.Cancel = true;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Displays or hides the error dialog
		/// </summary>
		private void OnErrorControlVisible(object sender, EventArgs e)
		{
			if(error_control.Visible)
			{
				// Row 1 holds the error panel. The window grows by the difference between 80
				// pixels and the row's current height. For example, a row at 0 grows a 590-pixel
				// window to 670.
				float adjustment = 80.0f - this.tableLayoutPanel1.RowStyles[1].Height;
				this.tableLayoutPanel1.RowStyles[1] = new RowStyle(SizeType.Absolute, 80.0f);
				this.Size = new Size(this.Size.Width, this.Size.Height + (int)adjustment);
				this.MinimumSize = this.Size;
			}
			else
			{
				this.tableLayoutPanel1.RowStyles[1] = new RowStyle(SizeType.Absolute, 0.0f);
				// Hiding shrinks the window by a fixed 80 pixels, undoing the growth from showing
				// it.
				this.MinimumSize = new Size(this.Size.Width, this.Size.Height - 80);
				this.Size = this.MinimumSize;
			}
		}

		/// <summary>
		/// Initialises the source settings editor form
		/// </summary>
		public bool Initialise()
		{
			this.views = new Dictionary<string, Dictionary<string, Control>>();
			this.MainView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MainView.Location = new System.Drawing.Point(12, 13);
			this.MainView.Name = "MainView";
			this.MainView.Size = new System.Drawing.Size(430, 154);
			this.MainView.TabIndex = 4;
			// MainView is configured before the designer controls exist and is added to the table
			// only afterwards.
			InitializeComponent();
			this.error_control.Visible = false;
			this.error_control.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.error_control.VisibleChanged += new System.EventHandler(this.OnErrorControlVisible);
			this.tableLayoutPanel1.Controls.Add(this.MainView, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.error_control, 0, 1);
			this.Size = new Size(this.Size.Width, 590);
			this.MinimumSize = this.Size;
			Managers.settings_manager.AddSettingView(this.MainView);
			// These subscriptions come before the controllers are initialised, so saveable objects
			// added while they initialise already update the Apply button.
			Managers.save_manager.OnSaveableObjectAdded += new EventHandler(this.OnSaveableObjectAdded);
			Managers.save_manager.NumErrorsChanged += new EventHandler(this.OnNumberErrorsChanged);
			SummaryController summary_controller = new SummaryController();
			InputMapperController input_mapper_controller = new InputMapperController();
			this.graphics_settings = new GraphicsSettingsController();
            this.audio_settings = new AudioSettingsController();
			this.language_settings = new LanguageSettingsController();
			this.input_settings = new InputSettingsController();
			summary_controller.Initialise();
			this.graphics_settings.Initialise();
			this.audio_settings.Initialise();
			this.input_settings.Initialise();
			input_mapper_controller.Initialise();
			this.language_settings.Initialise();
            if (Managers.application_parameters_manager.DefaultsLoaded() == true)
            {
                // On a first run with freshly loaded defaults, the default resolution is set and
                // saved at once. Apply is then disabled so the saved defaults do not count as
                // unsaved changes.
                this.graphics_settings.SetDefaultResolution();
                Managers.save_manager.Save();
                this.apply_button.Enabled = false;
            }
			if (Program.command_line_arguments.FindArgument("-setup"))
			{
				// In setup mode, Continue takes the place of Launch and Exit; it only closes the
				// window.
				this.launch_game_button.Hide();
				this.exit_button.Hide();
				this.continue_button.Show();
			}
			return true;
		}
		#endregion

		#region Event Handlers				
		public void OnSettingChanged(object sender, EventArguments<SettingView>args)
		{
			SettingView view = args.value;
		}
		#endregion

		#region Button Event Handlers
		/// <summary>
		/// Saves all of the commands to the configuration file in the game folder.
		/// </summary>
		private void apply_button_Click(object sender, System.EventArgs e)
		{
			if(Managers.save_manager.Error)
			{
				// Saving with errors is refused. The error panel is shown instead.
				this.error_control.Visible = true;
				this.apply_button.Enabled = false;
				return;
			}
			bool result = Managers.save_manager.Save();
			// Apply stays enabled only if the save returned false.
			this.apply_button.Enabled = result == false;
		}
		
		/// <summary>
		/// Resets all settings to their default values
		/// </summary>
		private void OnDefaultsClicked(object sender, System.EventArgs e)
		{
			DialogResult d = MessageBox.Show(Translate.GetString("restore_defaults_text"),
				Translate.GetString("restore_defaults_title"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			if(d == DialogResult.Yes)
			{
				// The "all" key asks every registered default handler to restore its settings.
				Managers.default_handler_manager.InvokeDefaultHandler("all");
			}
		}

		/// <summary>
		/// Displays or hides the number of errors label
		/// </summary>
		private void OnNumberErrorsChanged(object sender, EventArgs args)
		{
			this.save_error_label.Visible = Managers.save_manager.NumErrors > 0;
			// The count is joined directly to the translated suffix, so that suffix must carry its
			// own leading space.
			this.save_error_label.Text = Managers.save_manager.NumErrors.ToString() + Translate.GetString("save_error_label");
		}
		/// <summary>
		/// Updates the state of the apply button
		/// </summary>
		public void OnSaveableObjectAdded(object sender, EventArgs args)
		{
			// Apply is disabled only when the error panel is showing and errors exist. Every other
			// combination enables it.
			if (this.error_control.Visible && Managers.save_manager.Error)
			{
				this.apply_button.Enabled = false;
			}
			else if( (this.error_control.Visible == false && Managers.save_manager.Error == false ) ||
				     (this.error_control.Visible == false && Managers.save_manager.Error == true) ||
					 (this.error_control.Visible == true && Managers.save_manager.Error == false) )
			{
				this.apply_button.Enabled = true;
			}
		}

		/// <summary>
		/// Exits the application
		/// </summary>
		private void exit_button_Click(object sender, System.EventArgs e)
		{			
			this.Close();
		}

		/// <summary>
		/// Launches the game executable, taken from the application language resource file.
		/// </summary>
		private void launch_game_button_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.ComponentModel.CancelEventArgs cancel = new System.ComponentModel.CancelEventArgs();
				// Application.Exit raises FormClosing on open forms, which runs the save dialog.
				// If the user cancels there, cancel.Cancel becomes true and the game is not
				// started.
				Application.Exit(cancel);
				if(cancel.Cancel == false)
				{
					string game_executable_path = Translate.GetString("GAME_EXECUTABLE");
					if(game_executable_path == null)
					{
						// A missing entry is reported through the catch below, like any failure to
						// start the process.
						throw new System.Exception("Could not find game executable string resource in language file");
					}

					System.Diagnostics.ProcessStartInfo start_info = new System.Diagnostics.ProcessStartInfo();
					start_info.FileName = Path.GetFullPath(game_executable_path);
					// The game runs from its own folder, so relative paths inside it resolve
					// there.
					start_info.WorkingDirectory = Path.GetDirectoryName(start_info.FileName);
					System.Diagnostics.Process.Start(start_info);
					this.apply_button.Enabled = false;
				}
			}
			catch(System.Exception )
			{
				MessageBox.Show("Could not launch the game.  Please launch the game manually.");
			}
		}

		/// <summary>
		/// Handles clicking the error label
		/// </summary>
		private void save_error_label_Click(object sender, System.EventArgs e)
		{
			// Toggling visibility raises VisibleChanged, which resizes the window through
			// OnErrorControlVisible.
			this.error_control.Visible = !this.error_control.Visible;
			if(this.error_control.Visible == true && Managers.save_manager.Error == true)
			{
				this.apply_button.Enabled = false;
			}
		}

		/// <summary>
		/// Handles clicking the continue button
		/// </summary>
		private void continue_button_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Writes the registry value used to check whether the user has already been through the 
		/// initial game setup process
		/// </summary>
		private void WriteInitialisedRegistryValue()
		{
			// Called from OnFormClosing, so the marker is written on every close, even one the
			// user later cancels. Each failure is shown to the user and does not stop the close.
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;

            // CreateSubKey opens the key if it already exists, so repeated runs reuse the
            // same path.
            try
            {
                // One call opens the whole path, so no key along it is left open.
                key = key.CreateSubKey(@"Software\Valve\Steam\Apps\STEAM_APP_ID");

                key.SetValue("Initial Settings", 1);
            }
            catch (System.Security.SecurityException e)
            {
                MessageBox.Show(e.ToString());
            }
            catch (UnauthorizedAccessException e)
            {
                MessageBox.Show(e.ToString());
            }
            catch(System.Exception e)            
            {
                MessageBox.Show(e.ToString());
            }
            finally
            {
                // Closing the current user's root key, where opening failed, does nothing.
                key.Close();
            }
		}
		#endregion
	}
}

/*
 * Hosts the graphics settings panel: a resolution dropdown, fullscreen, vsync and triple-buffer
 * checkboxes, and an anti-aliasing slider, each re-raised to callers as a typed event. The
 * constructor builds a fixed windowed list, derives the fullscreen list from display modes that
 * also appear in it, then trims the windowed list and fills the dropdown. Control handlers are
 * wired only in Initialise, so until it runs neither user edits nor the Set methods raise events.
 * The dropdown is filled in order from whichever list the fullscreen checkbox selects, so a combo
 * index doubles as a list index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PelleVo.Utilities;
using PelleVo.Controls;

namespace PelleVo
{
	public class AdvancedGraphicsView : UserControl
	{	
		private CheckBox fullscreen_checkbox;
		private Label resolution_label;
		private CheckBox vsync_checkbox;
		private GroupBox screensize_groupbox;
		private FlowLayoutPanel flowLayoutPanel2;
		private ComboBox resolution_combo;
		private TrackBar antialiasing_slider;
		private Label min_antialias_label;
		private Label max_antialias_label;
		private GroupBox image_quality_groupbox;
		private Label current_antialias;
		private CheckBox triplebuffer_checkbox;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout: the slider starts at 0..5 with one-step page moves until
		/// SetMaximumMultiSampleTypes replaces its range, and the max and current labels are
		/// placeholders overwritten later.
		/// </summary>
		private void InitializeComponent()
		{
			this.fullscreen_checkbox = new System.Windows.Forms.CheckBox();
			this.resolution_label = new System.Windows.Forms.Label();
			this.vsync_checkbox = new System.Windows.Forms.CheckBox();
			this.screensize_groupbox = new System.Windows.Forms.GroupBox();
			this.resolution_combo = new System.Windows.Forms.ComboBox();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.triplebuffer_checkbox = new System.Windows.Forms.CheckBox();
			this.antialiasing_slider = new System.Windows.Forms.TrackBar();
			this.min_antialias_label = new System.Windows.Forms.Label();
			this.max_antialias_label = new System.Windows.Forms.Label();
			this.image_quality_groupbox = new System.Windows.Forms.GroupBox();
			this.current_antialias = new System.Windows.Forms.Label();
			this.screensize_groupbox.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.antialiasing_slider)).BeginInit();
			this.image_quality_groupbox.SuspendLayout();
			this.SuspendLayout();
			// 
			// fullscreen_checkbox
			// 
			this.fullscreen_checkbox.AutoSize = true;
			this.fullscreen_checkbox.Location = new System.Drawing.Point(3, 3);
			this.fullscreen_checkbox.Name = "fullscreen_checkbox";
			this.fullscreen_checkbox.Size = new System.Drawing.Size(74, 17);
			this.fullscreen_checkbox.TabIndex = 11;
			this.fullscreen_checkbox.Text = "Fullscreen";
			this.fullscreen_checkbox.UseVisualStyleBackColor = true;
			// 
			// resolution_label
			// 
			this.resolution_label.Location = new System.Drawing.Point(6, 30);
			this.resolution_label.Name = "resolution_label";
			this.resolution_label.Size = new System.Drawing.Size(79, 13);
			this.resolution_label.TabIndex = 28;
			this.resolution_label.Text = "Resolution";
			this.resolution_label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// vsync_checkbox
			// 
			this.vsync_checkbox.AutoSize = true;
			this.vsync_checkbox.Location = new System.Drawing.Point(83, 3);
			this.vsync_checkbox.Name = "vsync_checkbox";
			this.vsync_checkbox.Size = new System.Drawing.Size(55, 17);
			this.vsync_checkbox.TabIndex = 12;
			this.vsync_checkbox.Text = "Vsync";
			this.vsync_checkbox.UseVisualStyleBackColor = true;
			// 
			// screensize_groupbox
			// 
			this.screensize_groupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right));
			this.screensize_groupbox.Controls.Add(this.resolution_combo);
			this.screensize_groupbox.Controls.Add(this.flowLayoutPanel2);
			this.screensize_groupbox.Controls.Add(this.resolution_label);
			this.screensize_groupbox.Location = new System.Drawing.Point(0, 0);
			this.screensize_groupbox.Name = "screensize_groupbox";
			this.screensize_groupbox.Size = new System.Drawing.Size(343, 82);
			this.screensize_groupbox.TabIndex = 29;
			this.screensize_groupbox.TabStop = false;
			this.screensize_groupbox.Text = "Screen Size";
			// 
			// resolution_combo
			// 
			this.resolution_combo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
												| System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right)));
			this.resolution_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.resolution_combo.FormattingEnabled = true;
			this.resolution_combo.Location = new System.Drawing.Point(91, 27);
			this.resolution_combo.Name = "resolution_combo";
			this.resolution_combo.Size = new System.Drawing.Size(224, 21);
			this.resolution_combo.TabIndex = 10;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
												| System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel2.Controls.Add(this.fullscreen_checkbox);
			this.flowLayoutPanel2.Controls.Add(this.vsync_checkbox);
			this.flowLayoutPanel2.Controls.Add(this.triplebuffer_checkbox);
			this.flowLayoutPanel2.Location = new System.Drawing.Point(91, 54);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(246, 22);
			this.flowLayoutPanel2.TabIndex = 30;
			// 
			// triplebuffer_checkbox
			// 
			this.triplebuffer_checkbox.AutoSize = true;
			this.triplebuffer_checkbox.Location = new System.Drawing.Point(144, 3);
			this.triplebuffer_checkbox.Name = "triplebuffer_checkbox";
			this.triplebuffer_checkbox.Size = new System.Drawing.Size(83, 17);
			this.triplebuffer_checkbox.TabIndex = 13;
			this.triplebuffer_checkbox.Text = "Triple Buffer";
			this.triplebuffer_checkbox.UseVisualStyleBackColor = true;
			// 
			// antialiasing_slider
			// 
			this.antialiasing_slider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												| System.Windows.Forms.AnchorStyles.Right)));
			this.antialiasing_slider.LargeChange = 1;
			this.antialiasing_slider.Location = new System.Drawing.Point(119, 21);
			this.antialiasing_slider.Margin = new System.Windows.Forms.Padding(0);
			this.antialiasing_slider.Maximum = 5;
			this.antialiasing_slider.Name = "antialiasing_slider";
			this.antialiasing_slider.Size = new System.Drawing.Size(110, 45);
			this.antialiasing_slider.TabIndex = 14;
			this.antialiasing_slider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			// 
			// min_antialias_label
			// 
			this.min_antialias_label.AutoSize = true;
			this.min_antialias_label.Location = new System.Drawing.Point(98, 21);
			this.min_antialias_label.Name = "min_antialias_label";
			this.min_antialias_label.Size = new System.Drawing.Size(18, 13);
			this.min_antialias_label.TabIndex = 31;
			this.min_antialias_label.Text = "0x";
			// 
			// max_antialias_label
			// 
			this.max_antialias_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.max_antialias_label.AutoSize = true;
			this.max_antialias_label.Location = new System.Drawing.Point(232, 21);
			this.max_antialias_label.Name = "max_antialias_label";
			this.max_antialias_label.Size = new System.Drawing.Size(18, 13);
			this.max_antialias_label.TabIndex = 32;
			this.max_antialias_label.Text = "1x";
			// 
			// image_quality_groupbox
			// 
			this.image_quality_groupbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
												 | System.Windows.Forms.AnchorStyles.Right));
            this.image_quality_groupbox.Controls.Add(this.current_antialias);
			this.image_quality_groupbox.Controls.Add(this.antialiasing_slider);
			this.image_quality_groupbox.Controls.Add(this.min_antialias_label);
			this.image_quality_groupbox.Controls.Add(this.max_antialias_label);
			this.image_quality_groupbox.Location = new System.Drawing.Point(0, 91);
			this.image_quality_groupbox.Margin = new System.Windows.Forms.Padding(6);
			this.image_quality_groupbox.Name = "image_quality_groupbox";
			this.image_quality_groupbox.Padding = new System.Windows.Forms.Padding(8);
			this.image_quality_groupbox.Size = new System.Drawing.Size(343, 80);
			this.image_quality_groupbox.TabIndex = 33;
			this.image_quality_groupbox.TabStop = false;
			this.image_quality_groupbox.Text = "Image Quality";
			// 
			// current_antialias
			// 
			this.current_antialias.Location = new System.Drawing.Point(101, 51);
			this.current_antialias.Name = "current_antialias";
			this.current_antialias.Size = new System.Drawing.Size(204, 21);
			this.current_antialias.TabIndex = 34;
			this.current_antialias.Text = "1x";
			this.current_antialias.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// AdvancedGraphicsView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.screensize_groupbox);
			this.Controls.Add(this.image_quality_groupbox);
			this.MinimumSize = new System.Drawing.Size(0, 363);
			this.Name = "AdvancedGraphicsView";
			this.Size = new System.Drawing.Size(343, 363);
			this.screensize_groupbox.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.antialiasing_slider)).EndInit();
			this.image_quality_groupbox.ResumeLayout(false);
			this.image_quality_groupbox.PerformLayout();
			this.ResumeLayout(false);
		}

		public AdvancedGraphicsView()
		{
			InitializeComponent();

			LocalisedToolTip locToolTip = new LocalisedToolTip();

            locToolTip.CreateToolTipAttach(this.resolution_label, "resolution_tooltip", "Resolution");
            locToolTip.CreateToolTipAttach(this.resolution_combo, "resolution_tooltip", "Resolution");
            locToolTip.CreateToolTipAttach(this.fullscreen_checkbox, "fullscreen_tooltip", "Fullscreen");
            locToolTip.CreateToolTipAttach(this.vsync_checkbox, "vsync_tooltip",  "Vsync");
            locToolTip.CreateToolTipAttach(this.triplebuffer_checkbox, "triplebuffer_tooltip", "TripleBuffer");
            locToolTip.CreateToolTipAttach(this.current_antialias, "antialiasing_tooltip", "Anti-Aliasing");

            this.Controls.Add(locToolTip);
            
            // Can't do this in InitializeComponent - cause that's autogenerated
            Translate.TranslateControls(this, "ui");

			// Both lists must exist before PopulateResolutionComboBox, which reads
			// windowed_resolutions and appends to fullscreen_resolutions.
			windowed_resolutions = new List<ScreenResolution>();
			fullscreen_resolutions = new List<ScreenResolution>();

			// A local, distinct from the field of the same name, captured by the RemoveAll
			// predicate below.
			ScreenResolution current_resolution = SystemInformation.Get().GetCurrentScreenResolution();

			// --> can always add, even though may not apply due to upscaling
			windowed_resolutions.Add(new ScreenResolution(640, 480));			// 1.33
			windowed_resolutions.Add(new ScreenResolution(800, 600));			// 1.33
			windowed_resolutions.Add(new ScreenResolution(1024, 768));			// 1.33
			windowed_resolutions.Add(new ScreenResolution(1152, 864));			// 1.33
			windowed_resolutions.Add(new ScreenResolution(1280, 960));			// 1.33
			windowed_resolutions.Add(new ScreenResolution(1600, 1200));			// 1.33
			windowed_resolutions.Add(new ScreenResolution(854, 480));			// 1.77
			windowed_resolutions.Add(new ScreenResolution(1280, 720));			// 1.77
			windowed_resolutions.Add(new ScreenResolution(1366, 768));			// 1.77
			windowed_resolutions.Add(new ScreenResolution(1600, 900));			// 1.77
			windowed_resolutions.Add(new ScreenResolution(1920, 1080));			// 1.77
			windowed_resolutions.Add(new ScreenResolution(1280, 800));			// 1.6
			windowed_resolutions.Add(new ScreenResolution(1440, 900));			// 1.6
			windowed_resolutions.Add(new ScreenResolution(1680, 1050));			// 1.6
			windowed_resolutions.Add(new ScreenResolution(1920, 1200));			// 1.6
			windowed_resolutions.Add(new ScreenResolution(1280, 1024));			// 1.25
			
			// Sorted by ScreenResolution's own ordering, which becomes the dropdown order.
			windowed_resolutions.Sort();

			// Add supported fullscreen resolutions
			PopulateResolutionComboBox();

			// Upscale case
			windowed_resolutions.RemoveAll(
				delegate(ScreenResolution resolution)
				{
					// Runs after PopulateResolutionComboBox, so fullscreen modes were matched
					// against the untrimmed list; a size this predicate rejects can still be a
					// fullscreen choice.
					return !current_resolution.Contains(resolution);
				}
			);

			// The checkbox starts unchecked, so this fills the dropdown from the windowed list; no
			// subscriber can exist yet, so no event is raised.
			OnFullScreenChanged(null, null);
		}
		
		/// <summary>
		/// Fills fullscreen_resolutions, not the dropdown: of the display modes Windows reports at
		/// the current colour depth, it keeps each distinct size that is no lower than 640x480 in
		/// ScreenResolution's ordering and is also in windowed_resolutions, then re-sorts.
		/// </summary>
		public void PopulateResolutionComboBox()
		{
			int mode = 0;
			int depth = 0;
			DEVMODE displaySettings = new DEVMODE();

			// Use windowed resolutions to decide fullscreen resolutions
			// Need to remove weird resolutions that even the Windows API doesn't avoid
			// (like 1599x1200 instead of 1600x1200
			ScreenResolution desktop_resolution = SystemInformation.Get().GetCurrentScreenResolution();
			ScreenResolution min_resolution = new ScreenResolution(640, 480);

			// -1 asks for the current mode, whose bit depth filters the loop; if this fails depth
			// stays 0, so only modes reporting 0 bits per pixel would match.
			bool success = Win32.EnumDisplaySettings(null, -1, ref displaySettings);

			if (success)
			{
				depth = displaySettings.dmBitsPerPel;
			}

			while (Win32.EnumDisplaySettings(null, mode++, ref displaySettings))
			{
				if (depth == displaySettings.dmBitsPerPel)
				{
					ScreenResolution resolution = new ScreenResolution(displaySettings.dmPelsWidth, displaySettings.dmPelsHeight);

					if (!fullscreen_resolutions.Contains(resolution))
					{
						// Remove anything that doesn't conform to upscaling policy
						if (resolution.CompareTo(min_resolution) >= 0)
						{
							// Only accept valid resolutions
							if (windowed_resolutions.Contains(resolution))
							{
								fullscreen_resolutions.Add(resolution);
							} 
						}
						else
						{
                            // Only sizes below the minimum are logged; sizes missing from the
                            // windowed list are dropped silently.
                            Console.WriteLine("Ignoring Resolution: " + resolution);
						}
					}
				}
			}

			fullscreen_resolutions.Sort();
		}

		/// <summary>
		/// Until this runs, toggling fullscreen does not rebuild the dropdown and no public event
		/// is raised. Always returns true.
		/// </summary>
		public bool Initialise()
		{
			// So that people can't enter non-supported resolutions
			resolution_combo.SelectedValueChanged += new EventHandler(OnResolutionChanged);
			fullscreen_checkbox.CheckedChanged += new EventHandler(OnFullScreenChanged);
			vsync_checkbox.CheckedChanged += new EventHandler(OnVsyncChanged);
			triplebuffer_checkbox.CheckedChanged += new EventHandler(OnTripleBufferChanged);
			antialiasing_slider.ValueChanged += new EventHandler(OnMultiSampleTypeChanged);

			return true;
		}

		/// <summary>
		/// Private delegates behind the public events below, so only this class can raise them.
		/// </summary>
		private event EventHandler<EventArguments<ScreenResolution>> ResolutionChangedEvent;
		private event EventHandler<EventArguments<bool>> FullScreenChangedEvent;
		private event EventHandler<EventArguments<bool>> VSyncChangedEvent;
		private event EventHandler<EventArguments<bool>> TripleBufferChangedEvent;

		private event EventHandler<EventArguments<int>> MultiSampleTypeChangedEvent;

		List<ScreenResolution> windowed_resolutions;
		List<ScreenResolution> fullscreen_resolutions;

		ScreenResolution current_resolution = null;


		public event EventHandler<EventArguments<ScreenResolution>> ResolutionChanged
		{
			add { ResolutionChangedEvent += value; }
			remove { ResolutionChangedEvent -= value; }
		}

		public event EventHandler<EventArguments<bool>> FullScreenChanged
		{
			add { FullScreenChangedEvent += value; }
			remove { FullScreenChangedEvent -= value; }
		}

		public event EventHandler<EventArguments<bool>> VSyncChanged
		{
			add { VSyncChangedEvent += value; }
			remove { VSyncChangedEvent -= value; }
		}

		public event EventHandler<EventArguments<bool>> TripleBufferChanged
		{
			add { TripleBufferChangedEvent += value; }
			remove { TripleBufferChangedEvent -= value; }
		}

		public event EventHandler<EventArguments<int>> MultiSampleTypeChanged
		{
			add { MultiSampleTypeChangedEvent += value; }
			remove { MultiSampleTypeChangedEvent -= value; }
		}

		public void SetResolution(ScreenResolution screen_resolution)
		{
			SetSelectedResolution(screen_resolution);
		}

		public void SetFullScreenEnabled(bool enabled)
		{
			fullscreen_checkbox.Checked = enabled;
		}

		public void SetVSyncEnabled(bool enabled)
		{
			vsync_checkbox.Checked = enabled;
		}

		public void SetTripleBufferEnabled(bool enabled)
		{
			triplebuffer_checkbox.Checked = enabled;
		}

		/// <summary>
		/// Setting Value raises MultiSampleTypeChanged once Initialise has run and the value
		/// differs; level must fit the slider range and the GetMultiSampleTypes list. A pair whose
		/// type casts to 4 gives "4x " plus the translated label.
		/// </summary>
		public void SetAntiAliasingLevel(int level)
		{
			antialiasing_slider.Value = level;

			MultiSamplePair pair = SystemInformation.GetMultiSampleTypes()[level];

			int multi_sample_count = (int)pair.type;
			current_antialias.Text = multi_sample_count.ToString() + "x " + Translate.GetString("ANTI_ALIASING_LABEL");
		}

		/// <summary>
		/// If the resolution is absent from the list matching the checkbox, the first dropdown
		/// entry is chosen, or nothing when the dropdown is empty. After Initialise, a changed
		/// SelectedIndex raises ResolutionChanged with the entry actually selected, which on
		/// fallback is not the requested one.
		/// </summary>
		private void SetSelectedResolution(ScreenResolution resolution)
		{
			int index = -1;

            current_resolution = resolution;

			if (fullscreen_checkbox.Checked)
			{
				index = fullscreen_resolutions.IndexOf(resolution);
			}
			else
			{
				index = windowed_resolutions.IndexOf(resolution);
			}

			if (index != -1)
			{
				resolution_combo.SelectedIndex = index;
			}
			else
			{
				if (resolution_combo.Items.Count > 0)
				{
					resolution_combo.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Relies on OnFullScreenChanged having filled the items from the same list, in the same
		/// order.
		/// </summary>
		private void OnResolutionChanged(object sender, EventArgs e)
		{
			if (this.ResolutionChangedEvent != null)
			{
				ScreenResolution resolution = null;

				if (fullscreen_checkbox.Checked)
				{
					resolution = fullscreen_resolutions[resolution_combo.SelectedIndex];
				}
				else
				{
					resolution = windowed_resolutions[resolution_combo.SelectedIndex];
				}

                this.ResolutionChangedEvent(this, new EventArguments<ScreenResolution>(resolution));
			}
		}

		/// <summary>
		/// Items.Clear leaves no item selected until SelectedIndex is set again.
		/// </summary>
		private void OnFullScreenChanged(object sender, EventArgs e)
		{
			resolution_combo.Items.Clear();

			if (fullscreen_checkbox.Checked)
			{
				foreach (ScreenResolution resolution in fullscreen_resolutions)
				{
					resolution_combo.Items.Add(resolution.ToString());
				}
			}
			else
			{
				foreach (ScreenResolution resolution in windowed_resolutions)
				{
					resolution_combo.Items.Add(resolution.ToString());
				}
			}

			if (FullScreenChangedEvent != null)
			{
				FullScreenChangedEvent(this, new EventArguments<bool>(fullscreen_checkbox.Checked));
			}
		}

		private void OnVsyncChanged(object sender, EventArgs e)
		{
			if (VSyncChangedEvent != null)
			{
				VSyncChangedEvent(this, new EventArguments<bool>(vsync_checkbox.Checked));
			}
		}

		private void OnTripleBufferChanged(object sender, EventArgs e)
		{
			if (TripleBufferChangedEvent != null)
			{
				TripleBufferChangedEvent(this, new EventArguments<bool>(triplebuffer_checkbox.Checked));
			}
		}

		private void OnMultiSampleTypeChanged(object sender, EventArgs e)
		{
			if (this.MultiSampleTypeChangedEvent != null)
			{
				MultiSampleTypeChangedEvent(this, new EventArguments<int>(antialiasing_slider.Value));
			}
		}

		/// <summary>
		/// The slider range becomes 0..types-1, e.g. types 4 gives levels 0 to 3, and max_level 8
		/// shows "8x". A max_level of 0 disables the slider and both end labels and forces level 0.
		/// </summary>
		public void SetMaximumMultiSampleTypes(int types, int max_level)
		{
			antialiasing_slider.Maximum = types - 1; // Note that levels are 0 based
			
			if (max_level == 0)
			{
				antialiasing_slider.Enabled = false;
				min_antialias_label.Enabled = false;
				max_antialias_label.Enabled = false;
				SetAntiAliasingLevel(0);
			}

			max_antialias_label.Text = max_level + "x";
		}

		/// <summary>
		/// Otherwise keeps the last entry ordered below desktop in the ascending list, i.e. the
		/// greatest lower one: with entries A &lt; B &lt; C and desktop between B and C it returns
		/// B. It returns null if nothing is below desktop or the list is empty.
		/// </summary>
		public ScreenResolution GetHighestAvailableResolution(ScreenResolution desktop)
		{
			ScreenResolution current_resolution = null;

			if (this.fullscreen_resolutions.Contains(desktop))
			{
				return desktop;
			}

			foreach (ScreenResolution resolution in this.fullscreen_resolutions)
			{
                if (resolution.CompareTo(desktop) < 0)
                {
                    current_resolution = resolution;
                }
			}

			return current_resolution;
		}
	}
}

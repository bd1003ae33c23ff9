using System;
using System.Collections.Generic;

using PelleVo.Graphics;
using PelleVo.Utilities;
using PelleVo.Views;

namespace PelleVo
{
	/// <summary>
	/// Connects the graphics tab and the display part of the summary tab with the screen options
	/// of the application parameters.
	/// </summary>
	public class GraphicsSettingsController : Controller, Observer
	{
		private AdvancedGraphicsView advanced_view;
		private SummaryGraphicsView summary_view;

		private ApplicationParametersManager application_parameters_controller;

		public GraphicsSettingsController()
		{}

		/// <summary>
		/// Builds both views, adds them to the graphics tab and the summary tab, and subscribes to
		/// changes. The "summary_tab" view must already be registered. Always returns true.
		/// </summary>
		public bool Initialise()
		{
			application_parameters_controller = Managers.application_parameters_manager;

			advanced_view = new AdvancedGraphicsView();
			summary_view = new SummaryGraphicsView();

			// Hooks the view's own handlers, which refill the resolution list when fullscreen is
			// toggled, so it must run before the first Update.
			advanced_view.Initialise();

			// The slider runs over the indices of the supported types; its end label shows the
			// highest factor.
			List<MultiSamplePair> multi_sample_types = SystemInformation.GetMultiSampleTypes();
			int highest_factor = 0;
			foreach (MultiSamplePair pair in multi_sample_types)
			{
				if ((int)pair.type > highest_factor)
				{
					highest_factor = (int)pair.type;
				}
			}
			advanced_view.SetMaximumMultiSampleTypes(multi_sample_types.Count, highest_factor);

			Managers.default_handler_manager.RegisterDefaultHandler("Graphics", SetDefaults);

			SettingsManager settings_manager = Managers.settings_manager;

			SettingView view = new SettingView("graphics_tab", new VerticalFlowLayoutView());
			Translate.TranslateControls(view, "ui");
			settings_manager.AddMainView(view);
			view.AddControl(advanced_view);

			settings_manager.GetSettingView("summary_tab").AddControl(summary_view);

			Controllers.RegisterController<GraphicsSettingsController>(this);

			// Runs before the view events are attached, so showing the stored values cannot write
			// them back.
			Update();

			application_parameters_controller.Register(OnParameterChanged);

			advanced_view.ResolutionChanged += OnResolutionChanged;
			advanced_view.FullScreenChanged += OnFullScreenChanged;
			advanced_view.VSyncChanged += OnVSyncChanged;
			advanced_view.TripleBufferChanged += OnTripleBufferChanged;
			advanced_view.MultiSampleTypeChanged += OnMultiSampleTypeChanged;

			return true;
		}

		private void OnParameterChanged(object sender, EventArguments<string> e)
		{
			Update();
		}

		private void OnResolutionChanged(object sender, EventArguments<ScreenResolution> e)
		{
			application_parameters_controller.SetOption<string>("screen_resolution", e.value.ToString());
		}

		private void OnFullScreenChanged(object sender, EventArguments<bool> e)
		{
			application_parameters_controller.SetOption<bool>("fullscreen", e.value);
		}

		private void OnVSyncChanged(object sender, EventArguments<bool> e)
		{
			application_parameters_controller.SetOption<bool>("vsync_enabled", e.value);
		}

		private void OnTripleBufferChanged(object sender, EventArguments<bool> e)
		{
			application_parameters_controller.SetOption<bool>("triple_buffer", e.value);
		}

		/// <summary>
		/// The slider value is an index into GetMultiSampleTypes; the stored value is that type's
		/// number.
		/// </summary>
		private void OnMultiSampleTypeChanged(object sender, EventArguments<int> e)
		{
			MultiSamplePair pair = SystemInformation.GetMultiSampleTypes()[e.value];
			application_parameters_controller.SetOption<int>("msaa_type", (int)pair.type);
		}

		/// <summary>
		/// Shows the stored options in both views. Fullscreen is set before the resolution, since
		/// toggling it refills the resolution list and drops the selection.
		/// </summary>
		public void Update()
		{
			advanced_view.SetFullScreenEnabled(application_parameters_controller.GetOption<bool>("fullscreen"));
			advanced_view.SetResolution(new ScreenResolution(application_parameters_controller.GetOption<string>("screen_resolution")));
			advanced_view.SetVSyncEnabled(application_parameters_controller.GetOption<bool>("vsync_enabled"));
			advanced_view.SetTripleBufferEnabled(application_parameters_controller.GetOption<bool>("triple_buffer"));
			advanced_view.SetAntiAliasingLevel(GetMultiSampleTypeIndex(application_parameters_controller.GetOption<int>("msaa_type")));

			// Read again rather than reused from above: selecting a resolution missing from the
			// list picks the first entry, which can store a new resolution meanwhile.
			summary_view.SetFullScreenEnabled(application_parameters_controller.GetOption<bool>("fullscreen"));
			summary_view.SetResolution(new ScreenResolution(application_parameters_controller.GetOption<string>("screen_resolution")));
			summary_view.SetVSyncEnabled(application_parameters_controller.GetOption<bool>("vsync_enabled"));
			summary_view.SetTripleBufferEnabled(application_parameters_controller.GetOption<bool>("triple_buffer"));
		}

		/// <summary>
		/// The index of the given type number in GetMultiSampleTypes, or 0 (the default type) when
		/// the adapter does not report it.
		/// </summary>
		private int GetMultiSampleTypeIndex(int msaa_type)
		{
			List<MultiSamplePair> multi_sample_types = SystemInformation.GetMultiSampleTypes();
			for (int index = 0; index < multi_sample_types.Count; index++)
			{
				if ((int)multi_sample_types[index].type == msaa_type)
				{
					return index;
				}
			}
			return 0;
		}

		/// <summary>
		/// Stores the highest fullscreen resolution the desktop allows. Nothing is stored when no
		/// fullscreen mode fits.
		/// </summary>
		public void SetDefaultResolution()
		{
			ScreenResolution resolution = advanced_view.GetHighestAvailableResolution(SystemInformation.Get().GetCurrentScreenResolution());
			if (resolution != null)
			{
				application_parameters_controller.SetOption<string>("screen_resolution", resolution.ToString());
			}
		}

		/// <summary>
		/// Restores what ApplicationParameters.SetDefaults gives the screen options, and the
		/// default resolution.
		/// </summary>
		public void SetDefaults(DefaultArguments args)
		{
			application_parameters_controller.SetOption<bool>("fullscreen", true);
			application_parameters_controller.SetOption<int>("msaa_type", (int)SystemInformation.GetMultiSampleTypes()[0].type);
			application_parameters_controller.SetOption<bool>("vsync_enabled", true);
			application_parameters_controller.SetOption<bool>("triple_buffer", true);
			SetDefaultResolution();

			Update();
		}
	}
}

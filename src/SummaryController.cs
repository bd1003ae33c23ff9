using System;

using PelleVo.Utilities;
using PelleVo.Views;

namespace PelleVo
{
	/// <summary>
	/// Owns the summary tab. It holds no settings of its own: the other controllers add their
	/// summary views to it, so it must be initialised before them.
	/// </summary>
	public class SummaryController : Controller
	{
		public SummaryController()
		{}

		/// <summary>
		/// Registers the "summary_tab" view and adds it as the first main tab. Always returns true.
		/// </summary>
		public bool Initialise()
		{
			SettingView summary_view = new SettingView("summary_tab", new VerticalFlowLayoutView());
			Translate.TranslateControls(summary_view, "ui");

			Managers.settings_manager.AddMainView(summary_view);

			return true;
		}
	}
}

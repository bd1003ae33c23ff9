/*
 * Base view whose AddControl and AddSettingView do nothing unless overridden; subclasses call
 * OnViewSwitched to raise SettingViewChanged with the original sender.
 */
using System;
using System.Windows.Forms;

namespace PelleVo.Views
{
	public class LayoutView : UserControl
	{
		#pragma warning disable 0067
		public event EventHandler SettingViewChanged;
		#pragma warning restore 0067

		public virtual void AddControl(Control control) { }
		public virtual void AddSettingView(SettingView view) { }

		protected void OnViewSwitched(object sender, EventArgs args)
		{
			if (SettingViewChanged != null)
			{
				SettingViewChanged(sender, args);
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// LayoutView
			//

			this.Name = "LayoutView";
			this.ResumeLayout(false);
		}

	}
}

/*
 * Wraps a LayoutView in a UserControl anchored on all sides at the origin. It passes child views
 * and controls on to the layout and re-raises the layout's SettingViewChanged with the original
 * sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelleVo.Views;

namespace PelleVo
{
	public class SettingView : UserControl
	{
		public event EventHandler SettingViewChanged;
		
		private LayoutView layout_view;
		
		public SettingView(string name, LayoutView layout)
		{
			this.Name = name;
			this.layout_view = layout;
			this.layout_view.SettingViewChanged += OnSettingViewChanged;
			
			this.layout_view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			this.Location = new Point(0,0);
			Controls.Add(layout);
		}
		
		public void AddSettingView(SettingView view)
		{
			layout_view.AddSettingView(view);
		}
		
		public void AddControl(Control control)
		{
			layout_view.AddControl(control);
		}
		
		public void OnSettingViewChanged(object sender, EventArgs args)
		{
			// Does nothing when no handler is attached.
			if(SettingViewChanged != null)
				SettingViewChanged(sender, args);
		}
	}
}

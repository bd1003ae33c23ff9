using System;
using System.Drawing;
using System.Windows.Forms;
using PelleVo.Utilities;

namespace PelleVo.Views
{
    /**
     * @descrpition View that uses tabs to show its views.
     */
    public class TabLayoutView : LayoutView
    {
        private TabControl view;
        /// <summary>
        /// Constructor
        /// </summary>
        public TabLayoutView()
            : base()
        {
            InitializeComponent();
            // The handler is hooked after InitializeComponent because the tab control does not
            // exist before it.
            view.SelectedIndexChanged += new EventHandler(OnSettingViewChanged);
        }

        /// <summary>
        /// Event handler for when the user clicks on a tabpage.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnSettingViewChanged(Object sender, EventArgs args)
        {
            // This expects each tab page to hold its setting view as its first control, which
            // AddSettingView guarantees.
            OnViewSwitched(view.SelectedTab.Controls[0], args);
        }

        /// <summary>
        /// Add a settings view and wrap it in a TabPage
        /// </summary>
        /// <param name="view"></param>
        public override void AddSettingView(SettingView view)
        {
            TabPage page = new TabPage();
            page.Name = view.Name;
            page.Text = view.Text;
            page.Controls.Add(view);
            // Sizing the view to the page before anchoring it keeps it filling the page as the
            // page resizes.
            view.Width = page.Width;
            view.Height = page.Height;
            view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            page.Padding = new Padding(5);
            this.view.Controls.Add(page);
            // Translation runs after the page is built so that the page text and its child
            // controls are all translated.
            Translate.TranslateControls(page, "ui");
        }

        /// <summary>
        /// Adding a generic control is not supported by this view.
        /// </summary>
        /// <param name="control"></param>
        public override void AddControl(Control control)
        {
            // Only setting views can be added here, since every child must be wrapped in a tab
            // page.
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is called by the constructor to set up the layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.view = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // view
            // 
            this.view.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.view.Location = new System.Drawing.Point(0, 0);
            this.view.Name = "view";
            this.view.SelectedIndex = 0;
            this.view.Size = new System.Drawing.Size(150, 150);
            this.view.TabIndex = 0;
            // 
            // TabLayoutView
            // 
            this.Controls.Add(this.view);
            this.Name = "TabLayoutView";
            this.ResumeLayout(false);
        }
    }
}

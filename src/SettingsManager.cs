using System.Collections.Generic;

namespace PelleVo
{
    /// <summary>
    /// Registers the setting views by name, so that controllers can add their views to each
    /// other's.
    /// </summary>
    public class SettingsManager
    {
        private Dictionary<string, SettingView> setting_views;

        public SettingsManager()
        {
        }

        /// <summary>
        /// Starts with no views registered. Always returns true.
        /// </summary>
        public bool Initialise()
        {
            setting_views = new Dictionary<string, SettingView>();
            return true;
        }

        /// <summary>
        /// Registers the view under its Name; a later view of the same name replaces it.
        /// </summary>
        public void AddSettingView(SettingView view)
        {
            setting_views[view.Name] = view;
        }

        /// <summary>
        /// Registers the view and adds it as a tab of the view registered as "MainView".
        /// </summary>
        public void AddMainView(SettingView view)
        {
            AddSettingView(view);
            GetSettingView("MainView").AddSettingView(view);
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException.
        /// </summary>
        public SettingView GetSettingView(string name)
        {
            return setting_views[name];
        }
    }
}

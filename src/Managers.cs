using System.Windows.Forms;
using PelleVo.Profile;
using PelleVo.Utilities;

namespace PelleVo
{
    /// <summary>
    /// Holds the program's managers, which the controllers and views reach through these fields.
    /// </summary>
    public static class Managers
    {
        public static SaveManager save_manager;
        public static SettingsManager settings_manager;
        public static DefaultHandlerManager default_handler_manager;
        public static ApplicationParametersManager application_parameters_manager;
        public static PlayerProfileManager player_profile_manager;
        public static InputManager input_manager;

        /// <summary>
        /// Creates the managers. The save manager comes first, as loading the settings registers
        /// them with it, and the input manager last.
        /// </summary>
        public static void Initialise()
        {
            save_manager = new SaveManager();
            save_manager.Initialise();
            settings_manager = new SettingsManager();
            settings_manager.Initialise();
            default_handler_manager = new DefaultHandlerManager();
            application_parameters_manager = new ApplicationParametersManager();
            application_parameters_manager.Initialise();
            player_profile_manager = new PlayerProfileManager();
            player_profile_manager.Initialise();
            input_manager = new InputManager();
            input_manager.Initialise();
        }

        /// <summary>
        /// Stops the input manager's polling on Application.Idle.
        /// </summary>
        public static void Cleanup()
        {
            Application.Idle -= input_manager.OnIdle;
        }
    }
}

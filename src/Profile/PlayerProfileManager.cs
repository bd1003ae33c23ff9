/*
 * Owns the player's PlayerProfile. Initialise loads it from data/profiles/default_plr_profile.xml
 * under game_profile_directory, or builds, defaults and saves a new one when loading returns null,
 * then registers it with the save manager. Initialise must run before Register, SetOption or
 * GetOption, which all use the loaded profile.
 */
using System;
using PelleVo.Calrivan;
using PelleVo.Utilities;

namespace PelleVo.Profile
{
    public class PlayerProfileManager
    {
        private PlayerProfile player_profile;

        public PlayerProfileManager()
        {
        }

        public bool Initialise()
        {
            // Make the profile directories (if they don't exist)
            if (!System.IO.Directory.Exists(Program.game_profile_directory + @"data/profiles"))
            {
                // The directory is created first so a new profile can be saved into it.
                System.IO.Directory.CreateDirectory(Program.game_profile_directory + @"data/profiles");
            }

            player_profile = CalrivanObject<PlayerProfile>.Load(Program.game_profile_directory + @"data/profiles/default_plr_profile.xml");
            if (player_profile == null)
            {
                player_profile = new PlayerProfile();
                player_profile.SetDefaults();
                player_profile.Save();
            }

            // have to reregistser the model each time we create a new model
            Managers.save_manager.RegisterSaveableModel(player_profile);

            return true;
        }

        public void Register(EventHandler<EventArguments<string>> handler)
        {
            player_profile.ProfileOptionChanged += handler;
        }

        public void SetOption<T>(string key, object value)
        {
            // A save is reported only when the profile's SetOption returns true.
            if (player_profile.SetOption<T>(key, value))
            {
                // inform of change
                Program.OnSaveableObjectChanged(this, new SaveArguments(player_profile));
            }
        }

        public T GetOption<T>(string key)
        {
            return player_profile.GetOption<T>(key);
        }
    }
}

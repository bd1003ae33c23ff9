using System;
using System.Collections.Generic;
using PelleVo.Utilities;
using System.Globalization;
using System.Threading;

namespace PelleVo
{
	public class ApplicationParameters : Saveable
	{
		/// <summary>
		/// Current settings file version. A loaded file whose version differs is written back on
		/// load.
		/// </summary>
		public static int IXREVIO_APPLICATION_SETTINGS_VERSION = 100;

		public event EventHandler<EventArguments<string>> ParameterChanged;
		public ObjectDictionary parameters;
		public string file_name;
        public bool loaded_defaults;

        public ApplicationParameters()
		{
			// These are placeholders. A stored version of 0 means the file had no version.
			this.parameters = new ObjectDictionary();
			this.parameters["env_interfaces"] = 0;
			this.parameters["object_id"] = 0;
			this.parameters["version"] = 0;
			this.parameters["language"] = 0;
			this.parameters["fullscreen"] = false;
			this.parameters["msaa_type"] = 0;
			this.parameters["anistropic_filtering"] = 0;
			this.parameters["screen_resolution"] = "";
			this.parameters["vsync_enabled"] = false;
            this.parameters["triple_buffer"] = false;

			this.loaded_defaults = false;
		}

		/// <summary>
		/// Sets the default values
		/// </summary>
		private void SetDefaults()
		{
			this.parameters["env_interfaces"] = 0;
			// Defaults are written with the current version, so Load does not treat them as
			// needing an upgrade.
			this.parameters["object_id"] = -1;
			this.parameters["version"] = IXREVIO_APPLICATION_SETTINGS_VERSION;
            
			// sets this to be equal to the language currently running on the machine if it exists in the game
			SetDefaultLanguage();

            this.parameters["fullscreen"] = true;
			// Takes the first reported multisample type as the default. This throws if none are
			// reported.
			MultiSamplePair msaa_option = SystemInformation.GetMultiSampleTypes()[0];
			int default_msaa_type = (int)msaa_option.type;

			this.parameters["msaa_type"] = default_msaa_type;
			this.parameters["anistropic_filtering"] = 0;
			this.parameters["vsync_enabled"] = true;
            this.parameters["triple_buffer"] = true;

            // Only SetDefaults sets this flag. The editor reads it to save freshly generated
            // defaults on start-up.
            this.loaded_defaults = true;			
		}

        /// <summary>
        /// Sets the version to the latest for games that have an unsupported version but are loaded by the newer application
        /// </summary>
        private void UpdateFromNoVersion()
        {
            this.parameters["version"] = IXREVIO_APPLICATION_SETTINGS_VERSION;
            this.parameters["language"] = 9;
        }
        /// <summary>
        /// Sets the default game language to the current running cultures language id
        /// </summary>
        public void SetDefaultLanguage()
        {
            List<CultureInfo> languages = new List<CultureInfo>();
            languages.Add(new CultureInfo("en"));
            languages.Add(new CultureInfo("fr"));
            languages.Add(new CultureInfo("de"));
            languages.Add(new CultureInfo("it"));
            languages.Add(new CultureInfo("es"));

            // English is the fallback. A UI culture matches either exactly or through its parent,
            // so "fr-CA" selects French.
            this.parameters["language"] = languages[0].LCID;            
            foreach (CultureInfo culture in languages)
            {
                if (Thread.CurrentThread.CurrentUICulture.Equals(culture) || (Thread.CurrentThread.CurrentUICulture.Parent != null && Thread.CurrentThread.CurrentUICulture.Parent.Equals(culture)))
                {
                    this.parameters["language"] = culture.LCID;
                }
            }
        }

		/// <summary>
		/// Loads the parameters from the given file, using defaults if it can't be read, and saves them back if their version is out of date.
		/// </summary>
		public static ApplicationParameters Load(string file)
		{			
			ApplicationParameters result = new ApplicationParameters();
			// A null map means the file could not be read. Defaults are then generated and saved.
			NamedOptionMap map = NamedOptionMap.Load(file, "IXREVIOApplicationParameters");
			result.file_name = file;
			if(map != null)
			{
				result.parameters.FromNamedObjectMap(map);
			}
			else
			{
				result.SetDefaults();
				result.Save();
			}
			int version = 0;
			if(result.parameters.ContainsKey("version"))
			{
				// A version stored as any type other than int reads as 0 and is upgraded as
				// unversioned.
				version = result.GetOption<int>("version");
			}
			if(version != IXREVIO_APPLICATION_SETTINGS_VERSION)
			{
				if(version == 0)
				{
					result.UpdateFromNoVersion();
				}
				result.Save();
			}
			return result;
		}

		/// <summary>
		/// Saves the parameters to the file
		/// </summary>
		public void Save()
		{
			NamedOptionMap save_options = this.parameters.ToNamedObjectMap();
			save_options.Save(this.file_name, "IXREVIOApplicationParameters");
		}

		/// <summary>
		/// Get option for prameter type T
		/// </summary>
		public T GetOption<T>(string key)
		{
			// The stored type must be exactly T, with no conversion. A missing key or any other
			// type returns default(T).
			if(this.parameters.ContainsKey(key) && this.parameters[key].GetType() == typeof(T))
			{
				return (T)this.parameters[key];
			}
			return default(T);
		}

		/// <summary>
		/// Sets the given option
		/// </summary>
		public bool SetOption<T>(string key, T value)
		{
			bool changed = false; 
			// Changed means the key is missing, the type differs, or the value differs. No events
			// fire when nothing changed.
			if(!this.parameters.ContainsKey(key) || 
				this.parameters[key].GetType() != typeof(T) ||
				!this.parameters[key].Equals(value))
			{
				changed = true;
			}
			if(changed)
			{
				this.parameters[key] = value;
				// Only notifies listeners. Nothing is written to the file until Save is called.
				Program.OnSaveableObjectChanged(this, new SaveArguments(this));
				if (ParameterChanged != null)
				{
					ParameterChanged(this, new EventArguments<string>(key));
				}
			}
			return changed;
		}

		#region Saveable implementation
		public bool CheckErrors()
		{
			// Parameters never report conflicts.
			return false;
		}

		public SaveError GetErrors()
		{
			return null;
		}
		#endregion
	}
}

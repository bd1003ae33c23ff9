/*
 * Holds the program's ApplicationParameters and stores them as application_parameters.xml under
 * the local application data folder. Initialise must run first: it builds the folder path, creates
 * the folder if it is missing (ending the process if that fails), appends the file name, loads,
 * and registers the loaded object with the save manager. After that, SetOption, SetDefaultLanguage
 * and Update raise Program.OnSaveableObjectChanged so the change is reported for saving, while
 * GetOption, Register and DefaultsLoaded read through to the current instance.
 */
using System;
using PelleVo.Utilities;
using System.IO;
using System.Windows.Forms;

namespace PelleVo
{
    public class ApplicationParametersManager
    {
        private string application_parameters_file;

        public event EventHandler application_parameters_loaded;

        private ApplicationParameters application_parameters;

        public ApplicationParametersManager():base()
        {
        }

        public bool Initialise()
        {
            // Only a placeholder until Load below replaces it with the object read from the file.
            application_parameters = new ApplicationParameters();
            // Ends in a slash so that the file name can be appended directly at the end of
            // Initialise.
            application_parameters_file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"/Tellaren/SH/";
            try
            {
                if (!Directory.Exists(application_parameters_file))
                {
                    Directory.CreateDirectory(application_parameters_file);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error creating the directory:\n\n"
                    + application_parameters_file
                    + "\n\nThe directory to store application_settings.xml could not be created."
                    + " Please check your permissions\n\n" + e.ToString(), "CreateDirectory Failed"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exiting here means no later step runs while the folder is missing.
                Environment.Exit(-1);
            }

            // For example, the path becomes ".../Tellaren/SH/application_parameters.xml".
            application_parameters_file += @"application_parameters.xml";
            
            Load();
            // Registration comes after Load so the save manager gets the loaded instance, not the
            // placeholder from the start of Initialise.
            Managers.save_manager.RegisterSaveableModel(application_parameters);
            return true;
        }

        public void Load()
        {
            application_parameters = ApplicationParameters.Load(application_parameters_file);
            // Raising an event that has no subscribers would throw NullReferenceException, so it
            // is raised only when a handler exists.
            if (application_parameters_loaded != null)
            {
                application_parameters_loaded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Reports the argument it is given rather than the manager's own field.
        /// </summary>
        public void Update(ApplicationParameters application_parameters)
        {
            Program.OnSaveableObjectChanged.Invoke(this, new SaveArguments(application_parameters));
        }

        public void Register(EventHandler < EventArguments < string > > handler)
        {
            application_parameters.ParameterChanged += handler;
        }

        public void SetOption<T>(string key, T value)
        {
            // A change is reported for saving only when the parameters object returns true, so a
            // false result sends no notification.
            if (application_parameters.SetOption<T>(key, value))
            {
                Program.OnSaveableObjectChanged.Invoke(this, new SaveArguments(application_parameters));
            }
        }



        public T GetOption<T>(string key)
        {
            return application_parameters.GetOption<T>(key);
        }

        public void SetDefaultLanguage()
        {
            application_parameters.SetDefaultLanguage();
            Update(application_parameters);
        }

        public bool DefaultsLoaded()
        {
            return application_parameters.loaded_defaults;
        }
    }
}

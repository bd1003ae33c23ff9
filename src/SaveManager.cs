using System;
using System.Collections.Generic;

namespace PelleVo
{
    /// <summary>
    /// Keeps the changed Saveables until Save writes them, and counts the errors of the registered
    /// models, which the main window's error dialog lists.
    /// </summary>
    public class SaveManager
    {
        /// <summary>
        /// Raised each time a changed Saveable is reported.
        /// </summary>
        public event EventHandler OnSaveableObjectAdded;

        /// <summary>
        /// Raised when the sum of the models' errors changes.
        /// </summary>
        public event EventHandler NumErrorsChanged;

        private List<Saveable> changed_saveables;
        private List<Saveable> models;
        private List<int> model_errors;
        private int num_errors;

        public SaveManager()
        {
        }

        /// <summary>
        /// Starts handling Program.OnSaveableObjectChanged, which every SetOption path invokes.
        /// </summary>
        public bool Initialise()
        {
            changed_saveables = new List<Saveable>();
            models = new List<Saveable>();
            model_errors = new List<int>();
            num_errors = 0;
            Program.OnSaveableObjectChanged = OnSaveableObjectChanged;
            return true;
        }

        /// <summary>
        /// The sum of the registered models' errors, as the error dialog counted them.
        /// </summary>
        public int NumErrors
        {
            get
            {
                return num_errors;
            }
        }

        /// <summary>
        /// Whether any registered model has an error, which blocks saving.
        /// </summary>
        public bool Error
        {
            get
            {
                return NumErrors > 0;
            }
        }

        /// <summary>
        /// Tracks the model's errors, replacing an equal model registered before, and checks them
        /// at once.
        /// </summary>
        public void RegisterSaveableModel(Saveable model)
        {
            int index = models.IndexOf(model);
            if (index < 0)
            {
                models.Add(model);
                model_errors.Add(0);
            }
            else
            {
                models[index] = model;
            }
            CheckErrors(model);
        }

        /// <summary>
        /// Adds the changed Saveable to those to save, once, and checks its errors again.
        /// </summary>
        public void OnSaveableObjectChanged(object sender, SaveArguments args)
        {
            if (!changed_saveables.Contains(args.saveable))
            {
                changed_saveables.Add(args.saveable);
            }
            CheckErrors(args.saveable);
            if (OnSaveableObjectAdded != null)
            {
                OnSaveableObjectAdded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Passes the model's errors to the error dialog, which returns their count, and sums the
        /// counts of every model.
        /// </summary>
        private void CheckErrors(Saveable model)
        {
            int index = models.IndexOf(model);
            SaveError errors = model.GetErrors();
            if (index >= 0 && errors != null)
            {
                model_errors[index] = Program.main_window.error_control.AddError(errors);
            }

            int count = 0;
            foreach (int model_error in model_errors)
            {
                count += model_error;
            }
            if (count != num_errors)
            {
                num_errors = count;
                if (NumErrorsChanged != null)
                {
                    NumErrorsChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Writes every changed Saveable and empties the list. Returns false, keeping the list,
        /// when writing failed.
        /// </summary>
        public bool Save()
        {
            try
            {
                foreach (Saveable saveable in changed_saveables)
                {
                    saveable.Save();
                }
            }
            catch (Exception)
            {
                return false;
            }
            changed_saveables.Clear();
            return true;
        }
    }
}

using System.Collections.Generic;

namespace PelleVo
{
    /// <summary>
    /// A titled list of error lines, as the error dialog shows them under one heading.
    /// </summary>
    public class SaveError
    {
        private string title;
        private List<string> errors;

        public SaveError(string title)
        {
            this.title = title;
            this.errors = new List<string>();
        }

        /// <summary>
        /// The heading that the error lines are shown under.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
        }

        /// <summary>
        /// Adds one error line.
        /// </summary>
        public void AddError(string error)
        {
            errors.Add(error);
        }

        /// <summary>
        /// Returns the error lines in the order they were added.
        /// </summary>
        public List<string> GetErrors()
        {
            return errors;
        }
    }
}

using System;

namespace PelleVo
{

    /// <summary>
    /// Class for holding error codes with positions
    /// </summary>
    public class ErrorPosition : IEquatable<ErrorPosition>
    {
        /// <summary>
        /// the position for the position
        /// </summary>
        public int position;

        /// <summary>
        /// the error message if any
        /// </summary>
        public String error;

        /// <summary>
        /// Constructor 
        /// Create an instance of an Error position
        /// </summary>
        /// <param name="position">the position for the position</param>
        /// <param name="error">the error message if any</param>
        public ErrorPosition(int position, String error)
        {
            this.error = error;
            this.position = position;
        }

        /// <summary>
        /// other must not be null. Error strings compare ordinally, and two null errors count as
        /// equal.
        /// </summary>
        public bool Equals(ErrorPosition other)
        {
            return position.Equals(other.position) && String.Equals(error, other.error);
        }
    }; // End of Class ErrorPosition


}

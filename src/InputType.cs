using System;

namespace PelleVo
{
    /// <summary>
    /// Enum class which defines input type.
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// Tells on/off inputs apart from inputs that report a range of values.
        /// </summary>
        Digital,
        Analog
    }
}

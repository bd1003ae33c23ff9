// A stand-in for Managed DirectX's DirectInput SystemGuid: the instance GUIDs of the system
// keyboard and mouse, with DirectInput's values.
using System;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// The instance GUIDs of the system keyboard and the system mouse.
    /// </summary>
    public static class SystemGuid
    {
        /// <summary>
        /// The system keyboard.
        /// </summary>
        public static readonly Guid Keyboard = new Guid("6F1D2B61-D5A0-11CF-BFC7-444553540000");

        /// <summary>
        /// The system mouse.
        /// </summary>
        public static readonly Guid Mouse = new Guid("6F1D2B60-D5A0-11CF-BFC7-444553540000");
    }
}

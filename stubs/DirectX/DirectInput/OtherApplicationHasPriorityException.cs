// A stand-in for Managed DirectX's DirectInput OtherApplicationHasPriorityException. The
// stand-in devices never throw it; it exists for the callers that catch it.
using System;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Raised by DirectInput when another application holds the device; never raised by this
    /// stand-in.
    /// </summary>
    public class OtherApplicationHasPriorityException : Exception
    {
    }
}

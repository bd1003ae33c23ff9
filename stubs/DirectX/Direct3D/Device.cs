// A stand-in for Managed DirectX's Direct3D Device, the renderer. The editor draws nothing with
// Direct3D; only the type's name is used.
namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// A Direct3D rendering device; the stand-in has no members.
    /// </summary>
    public class Device
    {
        private Device()
        {
        }
    }
}

// A stand-in for Managed DirectX's Direct3D Caps: what a plain adapter can do.
namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// The capabilities of a device.
    /// </summary>
    public struct Caps
    {
        private int max_anisotropy;

        internal Caps(int max_anisotropy)
        {
            this.max_anisotropy = max_anisotropy;
        }

        /// <summary>
        /// The highest level of anisotropic filtering.
        /// </summary>
        public int MaxAnisotropy
        {
            get
            {
                return max_anisotropy;
            }
        }
    }
}

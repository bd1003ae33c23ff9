// A stand-in for Managed DirectX's Direct3D Manager: one plain adapter with 16x anisotropic
// filtering and multisampling of 2, 4 and 8 samples (and none) in the formats A8R8G8B8 and D24S8.
namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// Tells about the display adapters and what they can do.
    /// </summary>
    public static class Manager
    {
        private const int D3DERR_NOTAVAILABLE = unchecked((int)0x8876086A);

        private static AdapterListCollection adapters = new AdapterListCollection();

        /// <summary>
        /// The display adapters.
        /// </summary>
        public static AdapterListCollection Adapters
        {
            get
            {
                return adapters;
            }
        }

        /// <summary>
        /// The capabilities of the adapter's device of this type.
        /// </summary>
        public static Caps GetDeviceCaps(int adapter, DeviceType device_type)
        {
            return new Caps(16);
        }

        /// <summary>
        /// Whether the adapter can multisample a surface of this format with this many samples:
        /// true for None, TwoSamples, FourSamples and EightSamples in A8R8G8B8 and D24S8, with
        /// result 0 and one quality level; otherwise false, with result D3DERR_NOTAVAILABLE and
        /// no quality levels.
        /// </summary>
        public static bool CheckDeviceMultiSampleType(int adapter, DeviceType device_type, Format surface_format, bool windowed, MultiSampleType multi_sample_type, out int result, out int quality_levels)
        {
            bool supported = (surface_format == Format.A8R8G8B8 || surface_format == Format.D24S8)
                && (multi_sample_type == MultiSampleType.None || multi_sample_type == MultiSampleType.TwoSamples
                    || multi_sample_type == MultiSampleType.FourSamples || multi_sample_type == MultiSampleType.EightSamples);
            result = supported ? 0 : D3DERR_NOTAVAILABLE;
            quality_levels = supported ? 1 : 0;
            return supported;
        }
    }
}

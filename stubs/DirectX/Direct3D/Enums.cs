// A stand-in for Managed DirectX's Direct3D enumerations DeviceType, Format and
// MultiSampleType, with Direct3D's values.
namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// The kind of Direct3D device.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Drawing done by the graphics hardware.
        /// </summary>
        Hardware = 1
    }

    /// <summary>
    /// A surface format.
    /// </summary>
    public enum Format
    {
        /// <summary>
        /// 32-bit colour with alpha.
        /// </summary>
        A8R8G8B8 = 21,
        /// <summary>
        /// 24-bit depth with an 8-bit stencil.
        /// </summary>
        D24S8 = 75
    }

    /// <summary>
    /// The number of samples for each pixel in multisample anti-aliasing.
    /// </summary>
    public enum MultiSampleType
    {
        /// <summary>No multisampling.</summary>
        None = 0,
        /// <summary>Multisampling at levels of quality that the driver chooses.</summary>
        NonMaskable = 1,
        /// <summary>2 samples.</summary>
        TwoSamples = 2,
        /// <summary>3 samples.</summary>
        ThreeSamples = 3,
        /// <summary>4 samples.</summary>
        FourSamples = 4,
        /// <summary>5 samples.</summary>
        FiveSamples = 5,
        /// <summary>6 samples.</summary>
        SixSamples = 6,
        /// <summary>7 samples.</summary>
        SevenSamples = 7,
        /// <summary>8 samples.</summary>
        EightSamples = 8,
        /// <summary>9 samples.</summary>
        NineSamples = 9,
        /// <summary>10 samples.</summary>
        TenSamples = 10,
        /// <summary>11 samples.</summary>
        ElevenSamples = 11,
        /// <summary>12 samples.</summary>
        TwelveSamples = 12,
        /// <summary>13 samples.</summary>
        ThirteenSamples = 13,
        /// <summary>14 samples.</summary>
        FourteenSamples = 14,
        /// <summary>15 samples.</summary>
        FifteenSamples = 15,
        /// <summary>16 samples.</summary>
        SixteenSamples = 16
    }
}

using Microsoft.DirectX.Direct3D;

namespace PelleVo
{
    /**
     * @description Quick struct used to describe a MultiSampleType together
     * with its max quality level.
     */
    internal struct MultiSamplePair
    {
        /// <summary>
        /// Keeps each multisample type with its highest quality level so the two stay paired.
        /// </summary>
        public MultiSampleType type;
        public int max_quality_level;
    }
}

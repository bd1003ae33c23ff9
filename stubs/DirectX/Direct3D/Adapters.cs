// A stand-in for Managed DirectX's Direct3D AdapterListCollection and AdapterInformation: the
// one plain display adapter of the stand-in.
namespace Microsoft.DirectX.Direct3D
{
    /// <summary>
    /// The display adapters.
    /// </summary>
    public class AdapterListCollection
    {
        private AdapterInformation default_adapter = new AdapterInformation(0);

        internal AdapterListCollection()
        {
        }

        /// <summary>
        /// The default adapter, number 0.
        /// </summary>
        public AdapterInformation Default
        {
            get
            {
                return default_adapter;
            }
        }
    }

    /// <summary>
    /// One display adapter.
    /// </summary>
    public class AdapterInformation
    {
        private int adapter;

        internal AdapterInformation(int adapter)
        {
            this.adapter = adapter;
        }

        /// <summary>
        /// The adapter's number, which the Manager's methods take.
        /// </summary>
        public int Adapter
        {
            get
            {
                return adapter;
            }
        }
    }
}

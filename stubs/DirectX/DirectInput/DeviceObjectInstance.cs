// A stand-in for Managed DirectX's DirectInput DeviceObjectInstance: what
// Device.GetObjectInformation tells about one input of a device.
namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Describes one input (key, button, axis) of a device.
    /// </summary>
    public struct DeviceObjectInstance
    {
        private string name;

        internal DeviceObjectInstance(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The input's readable name, such as "Space" or "Button 3".
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}

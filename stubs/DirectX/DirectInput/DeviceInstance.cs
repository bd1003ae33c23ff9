// A stand-in for Managed DirectX's DirectInput DeviceInstance: what Manager.GetDevices and
// Device.DeviceInformation tell about a device.
using System;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Describes one attached device.
    /// </summary>
    public struct DeviceInstance
    {
        private Guid instance_guid;
        private Guid product_guid;
        private string product_name;
        private DeviceType device_type;

        internal DeviceInstance(Guid instance_guid, Guid product_guid, string product_name, DeviceType device_type)
        {
            this.instance_guid = instance_guid;
            this.product_guid = product_guid;
            this.product_name = product_name;
            this.device_type = device_type;
        }

        /// <summary>
        /// The GUID of this device, the same on every start.
        /// </summary>
        public Guid InstanceGuid
        {
            get
            {
                return instance_guid;
            }
        }

        /// <summary>
        /// The GUID of the product. Its first group holds the product id in the high 16 bits and
        /// the vendor id in the low 16; both are 0 for the stand-in game controllers.
        /// </summary>
        public Guid ProductGuid
        {
            get
            {
                return product_guid;
            }
        }

        /// <summary>
        /// The product's name.
        /// </summary>
        public string ProductName
        {
            get
            {
                return product_name;
            }
        }

        /// <summary>
        /// The kind of device.
        /// </summary>
        public DeviceType DeviceType
        {
            get
            {
                return device_type;
            }
        }
    }
}

// A stand-in for Managed DirectX's DirectInput DeviceList: the devices that Manager.GetDevices
// lists.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// A list of DeviceInstance, read with foreach.
    /// </summary>
    public class DeviceList : IEnumerable<DeviceInstance>
    {
        private List<DeviceInstance> devices;

        internal DeviceList(List<DeviceInstance> devices)
        {
            this.devices = devices;
        }

        /// <summary>
        /// Enumerates the devices in the order they were listed.
        /// </summary>
        public IEnumerator<DeviceInstance> GetEnumerator()
        {
            return devices.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return devices.GetEnumerator();
        }
    }
}

// Stand-in for System.Management.ManagementObjectSearcher (WMI), which Mono does not implement.
// Win32_PnPEntity answers one object per HID device of this machine, read from
// /sys/bus/hid/devices; every other class answers no objects.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// Runs a WQL query of the form "Select ... from Class".
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private const string hid_devices_folder = "/sys/bus/hid/devices";

        private ObjectQuery object_query;

        /// <summary>
        /// A query on this machine.
        /// </summary>
        public ManagementObjectSearcher(string query)
            : this(new ManagementScope(), new ObjectQuery(query))
        { }

        /// <summary>
        /// A query in the given scope, which is always this machine.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            object_query = query;
        }

        /// <summary>
        /// The objects of the class named after "from" in the query.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            List<ManagementObject> found_objects = new List<ManagementObject>();
            string query_string = object_query.QueryString;
            int from_index = query_string.IndexOf(" from ", StringComparison.OrdinalIgnoreCase);

            if (from_index >= 0)
            {
                string class_name = query_string.Substring(from_index + " from ".Length).Trim().Split(' ')[0];
                if (class_name.Equals("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
                {
                    found_objects.AddRange(ReadHidDevices(hid_devices_folder));
                }
            }
            return new ManagementObjectCollection(found_objects);
        }

        /// <summary>
        /// Releases nothing: unlike WMI's, this stand-in holds no native resources.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// One object per entry named bus:vendor:product.instance (such as 0003:046D:C52B.0001),
        /// whose DeviceID takes Windows' form HID\VID_046D&amp;PID_C52B\0001.
        /// </summary>
        private static List<ManagementObject> ReadHidDevices(string folder)
        {
            List<ManagementObject> devices = new List<ManagementObject>();

            if (!Directory.Exists(folder))
            {
                return devices;
            }
            foreach (string entry in Directory.GetFileSystemEntries(folder))
            {
                string[] parts = Path.GetFileName(entry).Split(':', '.');
                if (parts.Length != 4)
                {
                    continue;
                }
                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties["DeviceID"] = string.Format("HID\\VID_{0}&PID_{1}\\{2}", parts[1].ToUpperInvariant(), parts[2].ToUpperInvariant(), parts[3].ToUpperInvariant());
                devices.Add(new ManagementObject(properties));
            }
            return devices;
        }
    }
}

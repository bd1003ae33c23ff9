// Stand-in for System.Management.ManagementObject (WMI), which Mono does not implement: one
// answer of a query, holding its properties by name.
using System;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// One object that a ManagementObjectSearcher answers.
    /// </summary>
    public class ManagementObject : IDisposable
    {
        private Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> object_properties)
        {
            properties = object_properties;
        }

        /// <summary>
        /// The value of the named property, such as "DeviceID".
        /// </summary>
        public object GetPropertyValue(string property_name)
        {
            return properties[property_name];
        }

        /// <summary>
        /// The value of the named property, as GetPropertyValue gives it.
        /// </summary>
        public object this[string property_name]
        {
            get { return GetPropertyValue(property_name); }
        }

        /// <summary>
        /// Releases nothing: unlike WMI's, this stand-in holds no native resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

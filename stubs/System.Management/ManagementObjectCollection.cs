// Stand-in for System.Management.ManagementObjectCollection (WMI), which Mono does not
// implement: the objects that a ManagementObjectSearcher answers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// The ManagementObjects of one query, in the order found.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> found_objects)
        {
            objects = found_objects;
        }

        /// <summary>
        /// Walks the ManagementObjects.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        /// <summary>
        /// Releases nothing: unlike WMI's, this stand-in holds no native resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

// Stand-in for System.Management.ObjectQuery (WMI), which Mono does not implement: a WQL query
// text, as SystemInformation.GetTotalSystemRam builds it.
using System;

namespace System.Management
{
    /// <summary>
    /// A WQL query such as "Select * from Win32_PnPEntity".
    /// </summary>
    public class ObjectQuery
    {
        private string query_string;

        /// <summary>
        /// Holds the query text for a ManagementObjectSearcher.
        /// </summary>
        public ObjectQuery(string query)
        {
            query_string = query;
        }

        /// <summary>
        /// The query text given to the constructor.
        /// </summary>
        public string QueryString
        {
            get { return query_string; }
        }
    }
}

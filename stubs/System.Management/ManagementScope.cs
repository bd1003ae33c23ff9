// Stand-in for System.Management.ManagementScope (WMI), which Mono does not implement: the local
// machine, the only scope that the editor asks.
using System;

namespace System.Management
{
    /// <summary>
    /// The scope of a query: always this machine.
    /// </summary>
    public class ManagementScope
    {
        /// <summary>
        /// The local machine's scope.
        /// </summary>
        public ManagementScope()
        { }
    }
}

// Stand-in for System.Management (WMI replacement for running and testing the POS client under
// Mono, which has no WMI). Only the members the forms call. "SELECT * from Win32_Printer" lists
// the printers of the stand-in spooler (stubs/winspool): one per sub-folder of the folder named
// by the environment variable POS_SPOOL, in name order; the first is the default.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            if (!query.Trim().Equals("SELECT * from Win32_Printer", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("WMI stand-in answers only Win32_Printer: " + query);
            string spool = Environment.GetEnvironmentVariable("POS_SPOOL");
            if (string.IsNullOrEmpty(spool) || !Directory.Exists(spool))
                return new ManagementObjectCollection(new ManagementObject[0]);
            return new ManagementObjectCollection(Directory.GetDirectories(spool)
                .Select(Path.GetFileName)
                .OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new ManagementObject(new Dictionary<string, object>
                {
                    { "Name", n }, { "Status", "OK" }, { "Default", i == 0 }, { "Network", false },
                })));
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects) : base(objects)
        {
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            if (!properties.TryGetValue(propertyName, out value))
                throw new ArgumentException("Not found: " + propertyName);
            return value;
        }
    }
}

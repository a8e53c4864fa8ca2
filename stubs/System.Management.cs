// Stand-in for System.Management (WMI), whose Mono build throws NotImplementedException.
// Win32_Processor instances come from this machine's /proc/cpuinfo, one per processor; Win32_ComputerSystem's
// "domain" is this machine's DNS domain, or WORKGROUP when it has none.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace System.Management
{
    /// <summary>
    /// A WMI class
    /// </summary>
    public class ManagementClass
    {
        /// <summary>
        /// Fields of /proc/cpuinfo that identify a processor (x86 and ARM names)
        /// </summary>
        private static readonly string[] IdentifyingFields =
            { "vendor_id", "cpu family", "model", "model name", "stepping", "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision" };

        private readonly string className;

        /// <summary>
        /// Creates the class of that name
        /// </summary>
        public ManagementClass(string path)
        {
            this.className = path;
        }

        /// <summary>
        /// The instances of the class: one per processor for Win32_Processor
        /// </summary>
        public List<ManagementObject> GetInstances()
        {
            if (this.className != "Win32_Processor")
            {
                throw new ArgumentException("Not found: " + this.className);
            }

            var result = new List<ManagementObject>();
            foreach (string block in File.ReadAllText("/proc/cpuinfo").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var fields = block.Split('\n').Where(l => l.Contains(":"))
                    .Select(l => l.Split(new[] { ':' }, 2))
                    .GroupBy(f => f[0].Trim()).ToDictionary(g => g.Key, g => g.First()[1].Trim());
                string identity = String.Join("|", IdentifyingFields.Where(fields.ContainsKey).Select(f => f + "=" + fields[f]));
                byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(identity));
                var processor = new ManagementObject("Win32_Processor");
                processor.Properties["ProcessorId"] = new PropertyData(BitConverter.ToString(hash, 0, 8).Replace("-", ""));
                result.Add(processor);
            }
            return result;
        }
    }

    /// <summary>
    /// A WMI object
    /// </summary>
    public class ManagementObject : IDisposable
    {
        private readonly string path;

        /// <summary>
        /// Creates the object at that path (such as Win32_ComputerSystem.Name='HOST')
        /// </summary>
        public ManagementObject(string path)
        {
            this.path = path;
            this.Properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The object's properties
        /// </summary>
        public Dictionary<string, PropertyData> Properties { get; private set; }

        /// <summary>
        /// Value of a property
        /// </summary>
        public object this[string propertyName]
        {
            get { return this.Properties[propertyName].Value; }
        }

        /// <summary>
        /// Reads the object's properties
        /// </summary>
        public void Get()
        {
            if (!this.path.StartsWith("Win32_ComputerSystem.", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Not found: " + this.path);
            }

            string domain = String.Empty;
            try
            {
                string fullName = Dns.GetHostEntry(Dns.GetHostName()).HostName;
                domain = fullName.Contains(".") ? fullName.Substring(fullName.IndexOf('.') + 1) : String.Empty;
            }
            catch (Exception)
            {
            }
            this.Properties["domain"] = new PropertyData(String.IsNullOrEmpty(domain) ? "WORKGROUP" : domain);
        }

        /// <summary>
        /// Releases the object
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A property of a WMI object
    /// </summary>
    public class PropertyData
    {
        /// <summary>
        /// Creates a property with that value
        /// </summary>
        public PropertyData(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// The property's value
        /// </summary>
        public object Value { get; private set; }
    }

}

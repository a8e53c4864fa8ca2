// Stand-in for System.DirectoryServices and the Active Directory server behind it (Mono's build throws
// NotImplementedException on DirectoryEntry.NativeObject). The directory is a small LDIF-style text file named by
// the PORTAL_DIRECTORY_FILE environment variable: entries separated by blank lines, each with dn
// (CN=…,DC=example,DC=test), sAMAccountName, cn and userPassword lines. A domain is known by its NetBIOS name
// (its first DC label) or its DNS name, case-insensitively.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.DirectoryServices
{
    /// <summary>
    /// An entry of the directory, reached through an LDAP path
    /// </summary>
    public class DirectoryEntry : IDisposable
    {
        private readonly string server;
        private readonly string username;
        private readonly string password;

        /// <summary>
        /// Opens LDAP://SERVER/rootDSE, or LDAP://SERVER
        /// </summary>
        public DirectoryEntry(string path) : this(path, null, null)
        {
        }

        /// <summary>
        /// Opens a path with the credentials DOMAIN\user and password
        /// </summary>
        public DirectoryEntry(string path, string username, string password)
        {
            Match match = Regex.Match(path ?? String.Empty, "^LDAP://([^/]+)(/rootDSE)?$", RegexOptions.IgnoreCase);
            this.server = match.Success ? match.Groups[1].Value : String.Empty;
            this.username = username;
            this.password = password;
            // Reading a property that was never set throws KeyNotFoundException here, where the
            // real PropertyCollection gives an empty value collection.
            this.Properties = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);
            if (match.Groups[2].Success)
            {
                this.Properties["defaultnamingcontext"] = new PropertyValueCollection(NamingContext(this.server));
            }
        }

        /// <summary>
        /// The entry's properties
        /// </summary>
        public Dictionary<string, PropertyValueCollection> Properties { get; private set; }

        /// <summary>
        /// Binds with the entry's credentials; throws when they are refused
        /// </summary>
        public object NativeObject
        {
            get
            {
                string context = NamingContext(this.server);
                string[] parts = (this.username ?? String.Empty).Split('\\');
                if (parts.Length != 2 || NamingContext(parts[0]) != context ||
                    FindEntry(context, parts[1], e => e.ContainsKey("userPassword") && e["userPassword"] == this.password) == null)
                {
                    throw new COMException("Logon failure: unknown user name or bad password.");
                }
                return this;
            }
        }

        /// <summary>
        /// The DC=… suffix of the domain whose NetBIOS or DNS name is given; throws for an unknown one
        /// </summary>
        internal static string NamingContext(string name)
        {
            foreach (Dictionary<string, string> entry in ReadEntries())
            {
                string context = Regex.Match(entry["dn"], "DC=.*$", RegexOptions.IgnoreCase).Value;
                string dnsName = context.Replace("DC=", "").Replace("dc=", "").Replace(",", ".");
                if (name.Equals(dnsName, StringComparison.OrdinalIgnoreCase) ||
                    name.Equals(dnsName.Split('.')[0], StringComparison.OrdinalIgnoreCase))
                {
                    return context;
                }
            }
            throw new COMException("The server is not operational: " + name);
        }

        /// <summary>
        /// The entry of the domain with that sAMAccountName that also passes the check, or null
        /// </summary>
        internal static Dictionary<string, string> FindEntry(string context, string accountName, Func<Dictionary<string, string>, bool> check)
        {
            return ReadEntries().FirstOrDefault(e => e["dn"].EndsWith("," + context, StringComparison.OrdinalIgnoreCase) &&
                e.ContainsKey("sAMAccountName") && e["sAMAccountName"].Equals(accountName, StringComparison.OrdinalIgnoreCase) && check(e));
        }

        /// <summary>
        /// Every entry of the directory file, its attributes by name
        /// </summary>
        private static IEnumerable<Dictionary<string, string>> ReadEntries()
        {
            string file = Environment.GetEnvironmentVariable("PORTAL_DIRECTORY_FILE");
            if (String.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return new Dictionary<string, string>[0];
            }
            return File.ReadAllText(file).Replace("\r", "").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(block => block.Split('\n').Where(l => l.Contains(":") && !l.StartsWith("#"))
                    .Select(l => l.Split(new[] { ':' }, 2))
                    .GroupBy(a => a[0].Trim(), StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(g => g.Key, g => g.First()[1].Trim(), StringComparer.OrdinalIgnoreCase))
                .Where(e => e.ContainsKey("dn")).ToList();
        }

        /// <summary>
        /// The DNS name of the entry's server, as used in search result paths
        /// </summary>
        internal string Server
        {
            get { return this.server; }
        }

        /// <summary>
        /// Releases the entry; the stand-in holds no connection between calls
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The values of a directory entry's property
    /// </summary>
    public class PropertyValueCollection
    {
        /// <summary>
        /// Creates the collection with one value
        /// </summary>
        public PropertyValueCollection(object value)
        {
            this.Value = value;
        }

        /// <summary>
        /// The property's value
        /// </summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// Searches the directory below an entry
    /// </summary>
    public class DirectorySearcher : IDisposable
    {
        private readonly DirectoryEntry searchRoot;

        /// <summary>
        /// Creates a searcher below that entry
        /// </summary>
        public DirectorySearcher(DirectoryEntry searchRoot)
        {
            this.searchRoot = searchRoot;
            this.PropertiesToLoad = new StringCollection();
        }

        /// <summary>
        /// The search filter, such as (SAMAccountName=name)
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Properties to return with the result
        /// </summary>
        public StringCollection PropertiesToLoad { get; private set; }

        /// <summary>
        /// The first entry that matches the filter, or null
        /// </summary>
        public SearchResult FindOne()
        {
            // Only this filter form is understood and any other throws ArgumentException, while
            // the real searcher takes any valid LDAP filter.
            Match match = Regex.Match(this.Filter ?? String.Empty, @"^\(SAMAccountName=(.*)\)$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ArgumentException("Unsupported filter: " + this.Filter);
            }
            string accountName = Regex.Replace(match.Groups[1].Value, @"\\([0-9a-fA-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
            Dictionary<string, string> entry = DirectoryEntry.FindEntry(DirectoryEntry.NamingContext(this.searchRoot.Server), accountName, e => true);
            return entry == null ? null : new SearchResult("LDAP://" + this.searchRoot.Server + "/" + entry["dn"], entry);
        }

        /// <summary>
        /// Releases the searcher; the stand-in holds no connection between calls
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A search result
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// Creates the result for an entry
        /// </summary>
        internal SearchResult(string path, Dictionary<string, string> entry)
        {
            this.Path = path;
            // Every attribute is returned here because PropertiesToLoad is ignored, while the real
            // searcher loads only the listed ones when any are listed.
            this.Properties = entry.ToDictionary(a => a.Key, a => new object[] { a.Value }, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// LDAP path of the entry
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The entry's properties, each a list of values
        /// </summary>
        public Dictionary<string, object[]> Properties { get; private set; }
    }

}

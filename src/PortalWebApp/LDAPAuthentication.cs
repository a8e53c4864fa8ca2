using System;
using System.DirectoryServices;
using System.Text;

namespace PortalWebApp
{
    /// <summary>
    /// LDAP Authentication library
    /// </summary>
    public class LDAPAuthentication
    {
        /// <summary>
        /// Querying the LDAP entity
        /// </summary>
        private string _path;
        /// <summary>
        /// Holds the cn of the last user authenticated by this instance.
        /// </summary>
        private string _filterAttribute;

        /// <summary>
        /// LDAP Constructor with domain input for querying LDAP
        /// </summary>
        /// <param name="domain">Domain for the service account</param>
        public LDAPAuthentication(string domain)
        {
            try
            {
                using (DirectoryEntry entry = new DirectoryEntry(String.Format("LDAP://{0}/rootDSE", domain)))
                {
                    string distinguishedName = (string)entry.Properties["defaultnamingcontext"].Value;
                    _path = String.Format("LDAP://{0}", distinguishedName.Replace("DC=", "").Replace(",", "."));
                }
            }
            catch
            {
                _path = String.Empty;
            }
        }

        /// <summary>
        /// Authenticate function for LDAP
        /// </summary>
        public bool IsAuthenticated(string domain, string username, string pwd)
        {
            string domainAndUsername = domain + @"\" + username;
            if (String.IsNullOrEmpty(_path))
            {
                //the domain could not be read when this was created; an empty path would bind to this machine's own domain
                return false;
            }
            DirectoryEntry entry = new DirectoryEntry(_path, domainAndUsername, pwd);
            DirectorySearcher search = null;

            try
            {
                //Bind to the native AdsObject to force authentication.
                Object obj = entry.NativeObject;

                // Reaching this line means the bind with the given credentials succeeded.
                search = new DirectorySearcher(entry);

                // The username is escaped so that filter characters in it cannot change the
                // search.
                search.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(username) + ")";
                search.PropertiesToLoad.Add("cn");
                SearchResult result = search.FindOne();

                // A successful bind without a matching account still fails authentication.
                if (result == null)
                {
                    return false;
                }

                //Update the new path to the user in the directory.
                _path = result.Path;
                // _path now points at the user's own entry, so later calls on this instance bind
                // there instead of the domain root.
                _filterAttribute = (String)result.Properties["cn"][0];
            }
            catch (Exception)
            {
                // Wrong credentials surface as an exception from the bind.
                return false;
            }
            finally
            {
                if (search != null)
                {
                    search.Dispose();
                }
                entry.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Escapes the special characters of a value used in an LDAP search filter
        /// </summary>
        /// <param name="value">Value to escape</param>
        /// <returns>Escaped value</returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Replaces \, *, (, ) and NUL with backslash-hex escapes. For example, "a*b" becomes
            // "a\2ab".
            if (value == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        sb.Append(@"\5c");
                        break;
                    case '*':
                        sb.Append(@"\2a");
                        break;
                    case '(':
                        sb.Append(@"\28");
                        break;
                    case ')':
                        sb.Append(@"\29");
                        break;
                    case '\0':
                        sb.Append(@"\00");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}

using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;
using System.Security.Cryptography;

namespace PortalWebApp
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request of an authenticated user; the labels keep their text
            // across postbacks through view state.
            if (!Page.IsPostBack && (this.Context.User.Identity.IsAuthenticated == true))
            {
                ((Label)LoginView1.FindControl("lblCurrentUser")).Text = this.Context.User.Identity.Name;
                ((Label)LoginView1.FindControl("lblSourceIP")).Text = Request.UserHostAddress;
                ((Label)LoginView1.FindControl("lblSourceLocation")).Text = UserAccessDAO.IsInternal(Request.UserHostAddress) ? "internal" : "external";
            }
        }

        public bool IsAdmin()
        {
            // Admin is whoever's name matches the AdminUsername setting, ignoring case; that
            // setting falls back to the DefaultAdminUsername app setting when no row holds it.
            return this.Context.User.Identity.Name.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Salted PBKDF2 hash of a password, the form in which the AdminPassword setting is stored
        /// </summary>
        /// <param name="password">Password to hash</param>
        /// <param name="salt">Base64 salt of a stored hash; null for a new random salt</param>
        /// <returns>"PBKDF2$", the Base64 salt, "$" and the Base64 hash</returns>
        public static string HashPassword(string password, string salt)
        {
            // A null salt draws a fresh random 16-byte salt. A given salt is decoded from Base64,
            // so the same password reproduces the stored hash. Both paths use 10000 SHA-256
            // iterations, and changing that count makes existing stored hashes stop matching.
            using (Rfc2898DeriveBytes pbkdf2 = (salt == null) ? new Rfc2898DeriveBytes(password, 16, 10000, HashAlgorithmName.SHA256)
                                                              : new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 10000, HashAlgorithmName.SHA256))
            {
                // A 16-byte salt is 24 Base64 characters and a 32-byte hash is 44, giving
                // "PBKDF2$" plus 24 characters, "$" and 44 characters. Base64 never contains '$',
                // so Split('$')[1] in Authenticate gets the salt back.
                return String.Format("PBKDF2${0}${1}", Convert.ToBase64String(pbkdf2.Salt), Convert.ToBase64String(pbkdf2.GetBytes(32)));
            }
        }

        protected void Authenticate(object sender, AuthenticateEventArgs e)
        {
            Login login = (Login)sender;

            // if the admin info is correct let the user through (a password set in the wizard is stored hashed, the Web.config default as it is)
            string adminPassword = GeneralSettingsDAO.Select("AdminPassword");
            // A stored value starting with "PBKDF2$" is rehashed with its own salt and the whole
            // strings are compared; any other value is compared as plain text. The username match
            // ignores case, the password match does not.
            if (login.UserName.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase) &&
                (adminPassword.StartsWith("PBKDF2$") ? HashPassword(login.Password, adminPassword.Split('$')[1]).Equals(adminPassword) : login.Password.Equals(adminPassword)))
            {
                e.Authenticated = true;
            }
            else // check for LDAP authentication
            {
                // The admin name never falls through to LDAP, so a wrong admin password fails here
                // instead of trying the directory.
                if (!login.UserName.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase))
                {
                    // check active directory first to see if UserName/Password are good
                    // are we activated?
                    if (ActivationDAO.IsActive())
                    {
                        // if using inclusion model, before we check active directory, ensure the user is a pre-defined user
                        PortalWebAppDataSet.UsersRow row = UserDAO.Select(login.UserName);
                        // A listed user may always try the directory; an unlisted one only when
                        // ActiveDirectoryAccess parses as true. bool.Parse throws on anything but
                        // "true" or "false".
                        if (row != null || bool.Parse(GeneralSettingsDAO.Select("ActiveDirectoryAccess")))
                        {
                            LDAPAuthentication adAuth = new LDAPAuthentication(GeneralSettingsDAO.Select("ActiveDirectory"));
                            if (adAuth.IsAuthenticated(GeneralSettingsDAO.Select("ActiveDirectory"), login.UserName, login.Password))
                            {
                                e.Authenticated = true;
                            }
                            else
                            {
                                e.Authenticated = false;
                            }
                        }
                        else
                        {
                            e.Authenticated = false;
                        }
                    }
                    else
                    {
                        e.Authenticated = false;
                        // Only this branch sets a failure text; other failures keep the Login
                        // control's default.
                        login.FailureText = "Portal is not activated";
                    }
                }
                else
                {
                    e.Authenticated = false;
                }
            }
        }
    }
}

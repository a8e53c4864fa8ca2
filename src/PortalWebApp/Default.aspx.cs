using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Linq;

namespace PortalWebApp
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack && (this.Context.User.Identity.IsAuthenticated == true))
            {
                ((Label)LoginView1.FindControl("lblCurrentUser")).Text = this.Context.User.Identity.Name;
                ((Label)LoginView1.FindControl("lblSourceIP")).Text = Request.UserHostAddress;
                ((Label)LoginView1.FindControl("lblSourceLocation")).Text = UserAccessDAO.IsInternal(Request.UserHostAddress) ? "internal" : "external";
            }
        }

        public bool IsAdmin()
        {
            bool isAdmin = (this.Context.User.Identity.Name.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase));

            return isAdmin;
        }
        protected void Authenticate(object sender, AuthenticateEventArgs e)
        {
            Login login = (Login)sender;

            // if the admin info is correct let the user through
            if (login.UserName.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase) &&
                login.Password.Equals(GeneralSettingsDAO.Select("AdminPassword")))
            {
                e.Authenticated = true;
            }
            else // check for LDAP authentication
            {
                if (!login.UserName.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase))
                {
                    // check active directory first to see if UserName/Password are good
                    // are we activated?
                    if (ActivationDAO.IsActive())
                    {
                        // if using inclusion model, before we check active directory, ensure the user is a pre-defined user
                        PortalWebAppDataSet.UsersRow row = UserDAO.Select(login.UserName);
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

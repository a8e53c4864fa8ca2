using System;
using Quiksoft.EasyMail.SMTP;

namespace PortalWebApp
{
    /// <summary>
    /// Global application methods
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Application start
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            // Set once when the application starts, so the key is already in place before any page
            // sends mail through the SMTP component. The value is compiled into the assembly, so
            // changing it means rebuilding and redeploying the site.
            License.Key = "YOUR-EASYMAIL-LICENSE-KEY";
        }

        /// <summary>
        /// Application session start
        /// </summary>
        protected void Session_Start(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// At the beginning of each request
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// After the application authenticates the request
        /// </summary>
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On error
        /// </summary>
        protected void Application_Error(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// End of the session
        /// </summary>
        protected void Session_End(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// End of the application
        /// </summary>
        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}

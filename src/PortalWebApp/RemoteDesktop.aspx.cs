/*
 * Builds the remote desktop page on its first request: it takes a window size from the rW and rH
 * query values, shows the user, the source address and whether that address counts as internal,
 * and binds the hosts that user may reach from it.
 */
using System;
using System.Data;
using System.Linq;

namespace PortalWebApp
{
    /// <summary>
    /// Remote desktop page
    /// </summary>
    public partial class RemoteDesktop : System.Web.UI.Page
    {
        /// <summary>
        /// Chosen remote desktop host resolution 
        /// </summary>
        public int resWidth;
        public int resHeight;

        /// <summary>
        /// Page load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postback this block is skipped, so resWidth and resHeight stay zero.
            if (!Page.IsPostBack)
            {
                // Resolution
                resWidth = int.Parse((Request.QueryString["rW"] == null) ? "800" : Request.QueryString["rW"]);
                // A width outside 200 to 1600 falls back to 800, so rW=2000 gives 800 while
                // rW=1024 is kept; height uses 200 to 1200 and 600 the same way.
                if ((resWidth < 200) || (resWidth > 1600))
                {
                    resWidth = 800;
                }
                resHeight = int.Parse((Request.QueryString["rH"] == null) ? "600" : Request.QueryString["rH"]);
                if ((resHeight < 200) || (resHeight > 1200))
                {
                    resHeight = 600;
                }

                // Code
                Title = GeneralSettingsDAO.Select("PortalName");

                lblCurrentUser.Text = Context.User.Identity.Name;
                lblSourceIP.Text = Request.UserHostAddress;
                lblSourceLocation.Text = UserAccessDAO.IsInternal(Request.UserHostAddress) ? "Internal" : "External";

                rptHosts.DataSource = UserAccessDAO.SelectByUsername(Context.User.Identity.Name, Request.UserHostAddress);
                rptHosts.DataBind();
            }
        }
    }
}

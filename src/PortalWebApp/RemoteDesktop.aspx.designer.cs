namespace PortalWebApp
{
    public partial class RemoteDesktop
    {
        /// <summary>
        /// Current user label
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblCurrentUser;

        /// <summary>
        /// Source IP address label
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSourceIP;

        /// <summary>
        /// Source location label (internal or external)
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lblSourceLocation;

        /// <summary>
        /// Resolution size list
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlSize;

        /// <summary>
        /// Hosts repeater
        /// </summary>
        protected global::System.Web.UI.WebControls.Repeater rptHosts;

        /// <summary>
        /// Back link
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink Back;
    }
}

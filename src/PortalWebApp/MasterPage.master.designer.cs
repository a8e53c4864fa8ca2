namespace PortalWebApp
{
    public partial class MasterPage
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.LoginView LoginView1;
        protected global::System.Web.UI.WebControls.Label lblNoticeHeader;
        protected global::System.Web.UI.WebControls.Label lblNotice;
        protected global::System.Web.UI.WebControls.Label lblSupportHeader;
        protected global::System.Web.UI.WebControls.Label lblSupportPhone;
        protected global::System.Web.UI.WebControls.Label lblSupportEmail;
        protected global::System.Web.UI.WebControls.Image imgSupportImage;
        protected global::System.Web.UI.WebControls.HyperLink SupportRequest;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Content;
        protected global::System.Web.UI.WebControls.Label lblProductVersion;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ConnectArea;
    }
}

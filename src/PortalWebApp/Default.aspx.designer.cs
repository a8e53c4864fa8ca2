namespace PortalWebApp {
    
    
    public partial class Default {
        protected System.Web.UI.WebControls.LoginView LoginView1;
        protected System.Web.UI.WebControls.ObjectDataSource LinksDataSource;
    }
}

#region File related namespaces
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Reflection;
#endregion
namespace PortalWebApp
{
    public partial class MasterPage : System.Web.UI.MasterPage
    {


        /// <summary>
        /// Master Page Load event: gathers minor site settings from the database; the Support fields may display a contact method as text, image and/or hyperlink.
        /// Each one of them can be shown independently from each other, and the image display really depends on whether the file support.gif is uploaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Don't do anything on postbacks
            if (Page.IsPostBack) return;

            //Retrieve declarative content from database

            //Update label with version of current build
            lblProductVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            //Build information legal notice label
            lblNotice.Text = GeneralSettingsDAO.Select("LegalNotice");
            // A null or empty notice hides both the header and the text.
            if (string.IsNullOrEmpty(lblNotice.Text))
            {
                lblNoticeHeader.Visible = false;
                lblNotice.Visible = false;
            }

            //Site name
            Page.Title = GeneralSettingsDAO.Select("PortalName");

            //Build up contact information from settings

            bool supportAsText = !String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsText")) && bool.Parse(GeneralSettingsDAO.Select("SupportAsText"));
            // As with SupportAsText, a non-empty value must be "true" or "false" in any letter
            // case. Otherwise bool.Parse throws, and that throw is outside the try below.
            bool supportAsImage = !String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsImage")) && bool.Parse(GeneralSettingsDAO.Select("SupportAsImage"));
            bool supportAsLink = !String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsLink")) && bool.Parse(GeneralSettingsDAO.Select("SupportAsLink"));
            // The header follows the three flags alone. So SupportAsLink set with an empty
            // SupportUrl still shows the header.
            lblSupportHeader.Visible = supportAsText || supportAsImage || supportAsLink;

            //Support e-mail & phone
            if (supportAsText && !String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportEmail")))
            {
                lblSupportEmail.Text = "e-mail: " + GeneralSettingsDAO.Select("SupportEmail");
            }
            if (supportAsText && !String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportPhoneNumber")))
            {
                lblSupportPhone.Text = "phone: " + GeneralSettingsDAO.Select("SupportPhoneNumber");
            }

            //Support image
            imgSupportImage.Visible = supportAsImage && System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "images/support.gif");

            //Help link
            SupportRequest.NavigateUrl = GeneralSettingsDAO.Select("SupportUrl");
            // The link needs both the flag and a non-empty URL, even though NavigateUrl is always
            // assigned.
            SupportRequest.Visible = supportAsLink && !String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportUrl"));

            // Any exception in the logo lookup is swallowed, so the settings applied above still
            // render. This includes a DAO failure or a missing imgLogo control, where the null
            // cast makes the property set throw.
            try
            {
                if (Context.User.Identity.IsAuthenticated)
                {
                    // A null row falls through to the settings logo, then to the spacer.
                    PortalWebAppDataSet.UsersRow UserInformation = UserDAO.Select(Context.User.Identity.Name);
                    //1-User specific logo
                    if (UserInformation != null && !String.IsNullOrEmpty(UserInformation.LogoImage))
                    {
                        ((Image)LoginView1.FindControl("imgLogo")).ImageUrl = "data\\" + UserInformation.LogoImage;
                    }
                    //2-Logo from settings
                    else if (!String.IsNullOrEmpty(GeneralSettingsDAO.Select("LogoImage")))
                    {
                        ((Image)LoginView1.FindControl("imgLogo")).ImageUrl = "data\\" + GeneralSettingsDAO.Select("LogoImage");
                    }
                    //3-If neither user or settings specific logo available show a spacer image
                    else
                    {
                        ((Image)LoginView1.FindControl("imgLogo")).ImageUrl = "images\\spacer.gif";
                    }
                }
            }
            catch
            {
            }
        }
    }
}

/*
 * Runs the portal's setup wizard, where each step is known by its Name. When a step becomes
 * active, RefreshStep fills its controls from GeneralSettingsDAO and its grids. When the user
 * leaves the General Settings or Support Settings step through Next or the side bar, Navigate
 * saves that step. Every request is limited to the user whose name matches the AdminUsername
 * setting, and navigation is cancelled while DataSetHelper says the data cannot be written. The
 * list steps save through their own add buttons and rebind their grids, while the activation step
 * checks and stores a license key, shows the license or evaluation expiry, and switches activation
 * through ActivationDAO.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.DirectoryServices;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;

namespace PortalWebApp
{
    public partial class Config : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on first load and on every postback, so the admin check below guards every button
        /// handler on the page as well.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //the administrator only, on every entrance and postback
            if (!this.Context.User.Identity.Name.Equals(GeneralSettingsDAO.Select("AdminUsername"), StringComparison.CurrentCultureIgnoreCase))
            {
                // Redirect with only a URL ends the response, so a non-admin request never reaches
                // the step loading below or any control event.
                this.Response.Redirect("Default.aspx");
            }

            //loaded on first entrance
            if (!this.Page.IsPostBack)
            {
                // Shows the running assembly's version number, and sets it only on first load
                // because view state keeps the label text across postbacks.
                this.lblProductVersion.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                // The header always shows the active step's Name, which is the same key that
                // RefreshStep and Navigate switch on.
                this.Wizard1.HeaderText = this.Wizard1.ActiveStep.Name;
                this.RefreshStep();                
            }
        }

        /// <summary>
        /// Saves the step being left, chosen by its Name. Only the two settings steps are saved
        /// here; any other name does nothing, because the list steps save as soon as their add
        /// buttons are clicked.
        /// </summary>
        private void Navigate(string step)
        {
            switch (step)
            {
                case "General Settings":
                    SaveGeneralSettings();
                    break;
                case "Support Settings":
                    SaveSupportSettings();
                    break;
            }
        }

        /// <summary>
        /// Cancelling the event keeps the wizard on its current step, so no edits are lost while
        /// the data can't be written.
        /// </summary>
        protected void Wizard1_NextButtonClick(object sender, WizardNavigationEventArgs e)
        {
            if (!DataSetHelper.CanWrite())
            {
                e.Cancel = true;
                return;
            }

            // Saves the step being left, using CurrentStepIndex and not the target step, before
            // the wizard moves on.
            Navigate(Wizard1.WizardSteps[e.CurrentStepIndex].Name);
        }

        /// <summary>
        /// The side bar can jump to any step, including the one already shown.
        /// </summary>
        protected void Wizard1_SideBarButtonClick(object sender, WizardNavigationEventArgs e)
        {
            // Clicking the current step's own side bar entry doesn't change the step, so
            // ActiveStepChanged won't fire; the step is reloaded here instead, which throws away
            // unsaved edits.
            if (e.NextStepIndex.Equals(e.CurrentStepIndex))
            {
                this.RefreshStep();
            }
            else
            {
                // The same write guard as Next, so jumping through the side bar can't skip it.
                if (!DataSetHelper.CanWrite())
                {
                    e.Cancel = true;
                    return;
                }

                Navigate(Wizard1.WizardSteps[e.CurrentStepIndex].Name);
            }
        }

        /// <summary>
        /// Loads the active step's controls from storage. It is called on first load, on every step
        /// change, and when the current side bar entry is clicked again.
        /// </summary>
        private void RefreshStep()
        {
            // Error labels from an earlier step would otherwise stay visible after moving away.
            this.ClearErrors();

            this.Wizard1.HeaderText = this.Wizard1.ActiveStep.Name;
            switch (this.Wizard1.ActiveStep.Name)
            {
                case "Introduction":
                    this.LoadIntroduction();
                    break;
                case "General Settings":
                    // The default logo list is bound before LoadGeneralSettings so that the stored
                    // LogoImage value is among its items when it is selected.
                    this.ddlDefaultLogoImage.DataBind();
                    this.LoadGeneralSettings();
                    break;
                case "Support Settings":
                    this.LoadSupportSettings();
                    break;
                case "Global Links":
                    this.GridLinks.DataBind();
                    break;
                case "Users":
                    this.GridUsers.DataBind();
                    this.ddlNewLogoImage.DataBind();
                    // The new-user logo list starts on the portal-wide default logo; binding it
                    // first also runs ddlNewLogoImage_DataBound, which adds the blank entry.
                    this.ddlNewLogoImage.SelectedValue = GeneralSettingsDAO.Select("LogoImage");
                    break;
                case "Hosts":
                    this.GridHosts.DataBind();
                    break;
                case "User Header Images":
                    this.GridLogoImages.DataBind();
                    break;
                case "User Access":
                    this.GridUserAccess.DataBind();
                    this.ddlUserList.DataBind();
                    // A blank item at index 0 stands for no choice, which is why
                    // btnUserAccessAdd_Click requires SelectedIndex > 0 in both lists.
                    this.ddlUserList.Items.Insert(0, new ListItem("", ""));
                    this.ddlHostList.DataBind();
                    this.ddlHostList.Items.Insert(0, new ListItem("", ""));
                    break;
                case "Cisco NAT Config":
                    this.LoadCiscoConfiguration();
                    break;
                case "Activation":
                    // Clears any message from an earlier activate or verify click before the
                    // status is rebuilt.
                    this.lblActivationMessage.Text = "";
                    this.LoadActivation();
                    break;
            }
        }

        /// <summary>
        /// Fires after the wizard has moved to a new step, so ActiveStep already refers to the
        /// target step here.
        /// </summary>
        protected void Wizard1_ActiveStepChanged(object sender, EventArgs e)
        {
            this.RefreshStep();
        }

        /// <summary>
        /// Resets only the error labels of the list steps; the activation message is reset
        /// separately in RefreshStep.
        /// </summary>
        private void ClearErrors()
        {
            this.lblLinkError.Text = "";
            this.lblUserError.Text = "";
            this.lblHostError.Text = "";
            this.lblUserAccessError.Text = "";
        }

        /// <summary>
        /// Collects the General Settings fields into one table of setting names and values and
        /// hands it to a single Update call.
        /// </summary>
        private void SaveGeneralSettings()
        {
            Hashtable keysValues = new Hashtable();

            keysValues.Add("PortalName", this.txtPortalName.Text);
            keysValues.Add("LegalNotice", this.txtLegalNotice.Text);
            // The domain name is stored in upper case whatever case was typed.
            keysValues.Add("ActiveDirectory", this.txtActiveDirectory.Text.ToUpper());
            keysValues.Add("AdminUsername", this.txtAdminUsername.Text);

            // A blank password field leaves AdminPassword out of the table, so Update is never
            // given an empty password to hash.
            if (!string.IsNullOrEmpty(this.txtAdminPassword.Text)) {
                keysValues.Add("AdminPassword", Default.HashPassword(this.txtAdminPassword.Text, null));
            }

            keysValues.Add("InternalAddresses", this.txtInternalAddresses.Text);
            // Booleans are stored as "True" or "False" through ToString, which is the form
            // Boolean.Parse reads back in LoadGeneralSettings.
            keysValues.Add("ActiveDirectoryAccess", this.cbActiveDirectoryAccess.Checked.ToString());
            keysValues.Add("LogoImage", ddlDefaultLogoImage.SelectedValue);

            GeneralSettingsDAO.Update(keysValues);
        }

        /// <summary>
        /// Saves the three support display options with their fields. An uploaded image is written
        /// to disk and is not part of the settings table.
        /// </summary>
        private void SaveSupportSettings()
        {
            Hashtable keysValues = new Hashtable();

            keysValues.Add("SupportAsText", cbSupportAsText.Checked.ToString());
            keysValues.Add("SupportEmail", txtSupportEmail.Text);
            keysValues.Add("SupportPhoneNumber", txtSupportPhoneNumber.Text);

            keysValues.Add("SupportAsImage", cbSupportAsImage.Checked.ToString());
            // Only a file whose name ends in "gif", in any case, is accepted; any other upload is
            // ignored without a message, and the other settings are still saved.
            if (fileSupportImage.HasFile && fileSupportImage.FileName.EndsWith("gif", StringComparison.CurrentCultureIgnoreCase))
            {
                // Every upload lands on the same fixed path, replacing the earlier image, and
                // LoadSupportSettings and lnkRemoveCurrentImage_Click look for that exact path.
                string fileName = "images/support.gif";
                fileSupportImage.SaveAs(AppDomain.CurrentDomain.BaseDirectory + fileName);
            }

            keysValues.Add("SupportAsLink", cbSupportAsLink.Checked.ToString());
            keysValues.Add("SupportUrl", this.txtSupportUrl.Text);
            keysValues.Add("SupportSMTP", txtSupportSMTP.Text);
            keysValues.Add("SupportSenderEmail", txtSupportSenderEmail.Text);

            GeneralSettingsDAO.Update(keysValues);
        }

        /// <summary>
        /// pnlError is shown only while the data can't be written, which is the same condition that
        /// cancels navigation in the wizard handlers.
        /// </summary>
        private void LoadIntroduction()
        {
            this.pnlError.Visible = (!DataSetHelper.CanWrite());
        }

        /// <summary>
        /// Fills the General Settings fields from stored values. The password box is never filled,
        /// so leaving it blank keeps the stored password when the step is saved.
        /// </summary>
        private void LoadGeneralSettings()
        {
            this.txtPortalName.Text = GeneralSettingsDAO.Select("PortalName");
            this.txtLegalNotice.Text = GeneralSettingsDAO.Select("LegalNotice");
            this.txtActiveDirectory.Text = GeneralSettingsDAO.Select("ActiveDirectory");

            //if we don't have activedirectory settings then use the default
            if (String.IsNullOrEmpty(this.txtActiveDirectory.Text))
            {
                // Falls back to the domain of the machine running the site, read from its
                // Win32_ComputerSystem management object, which is keyed by the local machine
                // name.
                using (ManagementObject mgmtObj = new ManagementObject(string.Format("Win32_ComputerSystem.Name='{0}'",
                                                        Environment.MachineName)))
                {
                    mgmtObj.Get();
                    this.txtActiveDirectory.Text = mgmtObj["domain"].ToString();
                }
            }
            this.txtAdminUsername.Text = GeneralSettingsDAO.Select("AdminUsername");

            this.txtInternalAddresses.Text = GeneralSettingsDAO.Select("InternalAddresses");
            // Boolean.Parse accepts only "True" or "False" in any case, which is the form
            // SaveGeneralSettings writes.
            this.cbActiveDirectoryAccess.Checked = Boolean.Parse(GeneralSettingsDAO.Select("ActiveDirectoryAccess"));

            try
            {
                // Setting SelectedValue to a value not in the bound list throws, for example when
                // the stored logo file no longer exists; the catch keeps the current selection.
                ddlDefaultLogoImage.SelectedValue = GeneralSettingsDAO.Select("LogoImage");
            }
            catch
            {
                //problem with data - absorb error
            }
        }

        private string GetLocalIPAddress()
        {

            IPHostEntry host;
            string localIP = string.Empty;
            host = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress[] ipaArray = host.AddressList;
            foreach (IPAddress ipaAddress in ipaArray)
            {
                // IPv6 entries are skipped by the address-family check, and the loopback address
                // is skipped by comparing its text.
                if (ipaAddress.AddressFamily == AddressFamily.InterNetwork && !ipaAddress.ToString().Equals("127.0.0.1"))
                {    
                    localIP = string.Format("({0})", ipaAddress.ToString());
                    break;
                }
            }
            return localIP;
        }

        /// <summary>
        /// Fills the Support Settings step and enables each option's input fields to match its
        /// stored flag.
        /// </summary>
        private void LoadSupportSettings()
        {
            this.lblLocalIpAddress.Text = this.GetLocalIPAddress();
            this.txtSupportUrl.Text = GeneralSettingsDAO.Select("SupportUrl");
            this.txtSupportEmail.Text = GeneralSettingsDAO.Select("SupportEmail");
            this.txtSupportPhoneNumber.Text = GeneralSettingsDAO.Select("SupportPhoneNumber");
            this.txtSupportSMTP.Text = GeneralSettingsDAO.Select("SupportSMTP");
            this.txtSupportSenderEmail.Text = GeneralSettingsDAO.Select("SupportSenderEmail");

            // A missing or empty flag counts as false; the check before the && keeps Boolean.Parse
            // from seeing an empty value. The same value is then passed to the toggle so the field
            // states match the checkbox.
            this.cbSupportAsText.Checked = !string.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsText")) && Boolean.Parse(GeneralSettingsDAO.Select("SupportAsText"));
            this.SupportAsTextToggle(!string.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsText")) && Boolean.Parse(GeneralSettingsDAO.Select("SupportAsText")));

            this.cbSupportAsImage.Checked = !string.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsImage")) && Boolean.Parse(GeneralSettingsDAO.Select("SupportAsImage"));
            this.SupportAsImageToggle(!string.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsImage")) && Boolean.Parse(GeneralSettingsDAO.Select("SupportAsImage")));

            this.cbSupportAsLink.Checked = !string.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsLink")) && Boolean.Parse(GeneralSettingsDAO.Select("SupportAsLink"));
            this.SupportAsLinkToggle(!string.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsLink")) && Boolean.Parse(GeneralSettingsDAO.Select("SupportAsLink")));

            //should we show support image
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "images/support.gif"))
            {
                this.imgSupportImage.Visible = true;
                this.lblSupportImage.Visible = false;
            }
            else
            {
                this.imgSupportImage.Visible = false;
                this.lblSupportImage.Visible = true;
            }
        }

        /// <summary>
        /// Enables the email and phone fields with their normal color when true; when false, it
        /// disables them and greys them out. The same pattern is used by the other two toggles.
        /// </summary>
        private void SupportAsTextToggle(bool value)
        {
            if (value)
            {
                this.txtSupportEmail.Enabled = true;
                this.txtSupportEmail.BackColor = System.Drawing.Color.Empty;
                this.txtSupportPhoneNumber.Enabled = true;
                this.txtSupportPhoneNumber.BackColor = System.Drawing.Color.Empty;
            }
            else
            {
                this.txtSupportEmail.Enabled = false;
                this.txtSupportEmail.BackColor = System.Drawing.Color.LightGray;
                this.txtSupportPhoneNumber.Enabled = false;
                this.txtSupportPhoneNumber.BackColor = System.Drawing.Color.LightGray;
            }
        }

        private void SupportAsImageToggle(bool value)
        {
            if (value){
                this.fileSupportImage.Enabled = true;
                this.fileSupportImage.BackColor = System.Drawing.Color.Empty;
            }
            else{
                this.fileSupportImage.Enabled = false;
                this.fileSupportImage.BackColor = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// The link option controls the URL, SMTP server and sender email fields together.
        /// </summary>
        private void SupportAsLinkToggle(bool value)
        {
            if (value){
                this.txtSupportUrl.Enabled = true;
                this.txtSupportUrl.BackColor = System.Drawing.Color.Empty;
                this.txtSupportSMTP.Enabled = true;
                this.txtSupportSMTP.BackColor = System.Drawing.Color.Empty;
                this.txtSupportSenderEmail.Enabled = true;
                this.txtSupportSenderEmail.BackColor = System.Drawing.Color.Empty;
            }
            else{
                this.txtSupportUrl.Enabled = false;
                this.txtSupportUrl.BackColor = System.Drawing.Color.LightGray;
                this.txtSupportSMTP.Enabled = false;
                this.txtSupportSMTP.BackColor = System.Drawing.Color.LightGray;
                this.txtSupportSenderEmail.Enabled = false;
                this.txtSupportSenderEmail.BackColor = System.Drawing.Color.LightGray;
            }
        }

        /// <summary>
        /// Each checkbox handler only updates which fields are enabled; nothing is saved until the
        /// step is left through Navigate.
        /// </summary>
        protected void cbSupportAsText_Changed(object sender, EventArgs e)
        {
            this.SupportAsTextToggle(((CheckBox)sender).Checked);
        }

        protected void cbSupportAsImage_Changed(object sender, EventArgs e)
        {
            this.SupportAsImageToggle(((CheckBox)sender).Checked);
        }

        protected void cbSupportAsLink_Changed(object sender, EventArgs e)
        {
            this.SupportAsLinkToggle(((CheckBox)sender).Checked);
        }



        /// <summary>
        /// Builds one static TCP NAT rule line for each host that has both an internal and an
        /// external address, for pasting into router configuration.
        /// </summary>
        private void LoadCiscoConfiguration()
        {
            PortalWebAppDataSet dataSet = DataSetHelper.GetData();

            // Hosts with Global set are listed before the others, and each group is sorted by
            // internal address.
            var hosts = (from h in dataSet.Hosts
                         orderby h.Global descending, h.InternalAddress
                         where !String.IsNullOrEmpty(h.InternalAddress) && !String.IsNullOrEmpty(h.ExternalAddress)
                         select new { External = h.ExternalAddress, Internal = h.InternalAddress });

            var sb = new StringBuilder();

            string internaladd; string internalport;
            string externaladd; string extport;
            foreach (var host in hosts)
            {
                internaladd = host.Internal;
                // Port 3389 is used on either side unless that address carries its own ":port"
                // suffix.
                internalport = "3389";
                externaladd = host.External;
                extport = "3389";

                //add port if used
                if (host.Internal.Contains(":"))
                {
                    internaladd = host.Internal.Split(':')[0];
                    internalport = host.Internal.Split(':')[1];
                }

                if (host.External.Contains(":"))
                {
                    externaladd = host.External.Split(':')[0];
                    extport = host.External.Split(':')[1];
                }

                sb.AppendFormat("ip nat inside source static tcp {0} {1} {2} {3} extendable\n", internaladd, internalport, externaladd, extport);
            }

            this.txtCisco.Text = sb.ToString();
        }

        /// <summary>
        /// Rebuilds the whole activation step from ActivationDAO and the stored license key. The
        /// click handlers call it after each change, so the buttons and labels always match the
        /// current state.
        /// </summary>
        private void LoadActivation()
        {
            bool active = ActivationDAO.IsActive();
            bool valid = ActivationDAO.IsValid();

            this.lblStatus.Text = active ? "Active" : "Inactive";
            this.lblStatus.ForeColor = active ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            // Activate is offered only while the portal is inactive and ActivationDAO reports it
            // valid; Deactivate is offered only while it is active.
            this.btnActivate.Enabled = active ? false : valid;
            this.btnDeactivate.Enabled = active;


            this.GridValidationResults.ForeColor = valid ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            this.GridValidationResults.DataBind();

            //set license key
            string license = GeneralSettingsDAO.Select("LicenseKey");
            // A stored license key hides the evaluation panel and shows the decoded license
            // details; with no key, the evaluation expiry is shown instead.
            if (!string.IsNullOrEmpty(license))
            {
                this.EvalLicenseInfoPanel.Visible = false;
                try
                {
                    //decrypt license    
                    Infralution.Licensing.EncryptedLicense encryptedLicense = ActivationDAO.GetEncryptedLicense(license);
                    LicenseInfo lic = ActivationDAO.GetLicenseInfo(encryptedLicense.ProductInfo);

                    this.LicenseInfoPanel.Visible = true;
                    this.lblLICompany.Text = lic.Company;

                    //show expiration
                    if (!String.IsNullOrEmpty(lic.Date))
                    {
                        // Compare is positive only when today is after the license date, so the
                        // expiry day itself still shows "0 days left". A date three days ago shows
                        // "expired 3 days ago".
                        if (DateTime.Compare(DateTime.Today, DateTime.Parse(lic.Date)) > 0)
                        {
                            this.lblLIDate.Text = DateTime.Parse(lic.Date).ToString("MMM dd, yyyy") + "   (expired " + DateTime.Today.Subtract(DateTime.Parse(lic.Date)).Days + " days ago)";
                            this.lblLIDate.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            this.lblLIDate.Text = DateTime.Parse(lic.Date).ToString("MMM dd, yyyy") + "   (" + DateTime.Parse(lic.Date).Subtract(DateTime.Today).Days + " days left)";
                            this.lblLIDate.ForeColor = System.Drawing.Color.Empty;
                        }
                    }
                    else
                    {
                        this.lblLIDate.Text = "Never";
                    }

                    this.lblLIEmail.Text = lic.Email;
                    this.lblLIName.Text = lic.Name;
                    this.lblLIVersion.Text = lic.Version;

                    this.txtLicense.Text = license;

                }
                catch (System.Exception){ this.LicenseInfoPanel.Visible = false; }
            }
            else
            {
                if (ActivationDAO.IsEvaluationExpired())
                {
                    this.EvalLicenseInfoPanel.Visible = true;
                    //verify file integrity
                    if (DataSetHelper.CheckFileIntegrity())
                    {
                        // The day count here is the difference plus one, so an evaluation that
                        // expired five days before today reads "expired 6 days ago".
                        this.lblExpiration.Text = DateTime.Parse(GeneralSettingsDAO.Select("EvaluationExpiration")).ToString("MMM dd, yyyy") + "   (expired " + (DateTime.Today.Subtract(DateTime.Parse(GeneralSettingsDAO.Select("EvaluationExpiration"))).Days + 1) + " days ago)";
                        this.lblExpiration.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        this.lblExpiration.Text = "Evaluation license has been tempered with";
                        this.lblExpiration.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    this.EvalLicenseInfoPanel.Visible = true;
                    // Shows the stored evaluation end date and the whole days left until it.
                    this.lblExpiration.Text = DateTime.Parse(GeneralSettingsDAO.Select("EvaluationExpiration")).ToString("MMM dd, yyyy") + "   (" + DateTime.Parse(GeneralSettingsDAO.Select("EvaluationExpiration")).Subtract(DateTime.Today).Days + " days left)";
                    this.lblExpiration.ForeColor = System.Drawing.Color.Empty;
                }
            }
        }

        #region external navigation controls
        /// <summary>
        /// The "default" links copy a value from appSettings into a field only; nothing is saved
        /// until the step is left.
        /// </summary>
        protected void lnkDefaultPortalName_Click(object sender, EventArgs e)
        {
            this.txtPortalName.Text = ConfigurationManager.AppSettings.Get("DefaultPortalName");
        }

        protected void lnkDefaultLogoImage_Click(object sender, EventArgs e)
        {
            // Leaving the step through a link bypasses Navigate, so General Settings are saved
            // here first to keep any edits.
            this.SaveGeneralSettings();
            // Jumps straight to the step at index 7; the numbers in these links depend on the step
            // order in the page markup.
            this.Wizard1.ActiveStepIndex = 7;
        }

        protected void lnkAddUser_Click(object sender, EventArgs e)
        {
            this.Wizard1.ActiveStepIndex = 4;
        }

        protected void lnkAddHost_Click(object sender, EventArgs e)
        {
            this.Wizard1.ActiveStepIndex = 5;
        }

        protected void lnkDefaultLegalNotice_Click(object sender, EventArgs e)
        {
            this.txtLegalNotice.Text = ConfigurationManager.AppSettings.Get("DefaultLegalNotice");
        }

        protected void lnkDefaultSupportUrl_Click(object sender, EventArgs e)
        {
            this.txtSupportUrl.Text = ConfigurationManager.AppSettings.Get("DefaultSupportUrl");
        }

        protected void lnkRemoveCurrentImage_Click(object sender, EventArgs e)
        {
            // Deletes the fixed support image path and updates the preview without a round trip
            // through LoadSupportSettings.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "images/support.gif");

            this.imgSupportImage.Visible = false;
            this.lblSupportImage.Visible = true;

        }

        protected void lnkDefaultInternalAddresses_Click(object sender, EventArgs e)
        {
            this.txtInternalAddresses.Text = ConfigurationManager.AppSettings.Get("DefaultInternalAddresses");
        }

        protected void lnkDefaultAdminUsername_Click(object sender, EventArgs e)
        {
            this.txtAdminUsername.Text = ConfigurationManager.AppSettings.Get("DefaultAdminUsername");
        }

        protected void lnkDefaultAdminPassword_Click(object sender, EventArgs e)
        {
            this.txtAdminPassword.Text = ConfigurationManager.AppSettings.Get("DefaultAdminPassword");
        }
        #endregion

        #region links
        /// <summary>
        /// Adds a global link. The label and URL are required, while the long label may be blank.
        /// </summary>
        protected void btnLinkAdd_Click(object sender, EventArgs e)
        {
            this.ClearErrors();

            if (!string.IsNullOrEmpty(this.txtNewLinkLabel.Text) && !string.IsNullOrEmpty(this.txtNewLinkURL.Text))
            {
                LinkDAO.Insert(this.txtNewLinkLabel.Text, this.txtNewLinkLongLabel.Text, this.txtNewLinkURL.Text);

                //clear selections
                this.txtNewLinkLabel.Text = "";
                this.txtNewLinkURL.Text = "";
                this.txtNewLinkLongLabel.Text = "";

                //reload links
                this.GridLinks.DataBind();
            }
            else
            {
                this.lblLinkError.Text = "All fields are required";
            }
        }

        protected void btnLinkClear_Click(object sender, EventArgs e)
        {
            this.ClearErrors();
            //clear selections
            this.txtNewLinkLabel.Text = "";
            this.txtNewLinkURL.Text = "";
            this.txtNewLinkLongLabel.Text = "";
        }
        #endregion

        #region hosts
        /// <summary>
        /// Adds a host. It needs at least one address, a label, and an icon other than the
        /// placeholder at index 0.
        /// </summary>
        protected void btnHostAdd_Click(object sender, EventArgs e)
        {
            this.ClearErrors();
            //if we have valid input
            if (!string.IsNullOrEmpty(txtNewHostExternalAddress.Text) || !string.IsNullOrEmpty(txtNewHostInternalAddress.Text))
            {
                if (!string.IsNullOrEmpty(txtNewHostLabel.Text) && this.ddlNewHostIcon.SelectedIndex > 0)
                {
                    if (txtNewHostExternalAddress.Text.EndsWith(":"))
                    {
                        txtNewHostExternalAddress.Text = txtNewHostExternalAddress.Text.Replace(":", "");
                    }
                    if (txtNewHostInternalAddress.Text.EndsWith(":"))
                    {
                        txtNewHostInternalAddress.Text = txtNewHostInternalAddress.Text.Replace(":", "");
                    }

                    // Both the icon's value and its display text are stored with the host.
                    HostDAO.Insert(txtNewHostExternalAddress.Text, txtNewHostInternalAddress.Text, txtNewHostLabel.Text, this.ddlNewHostIcon.SelectedValue, this.ddlNewHostIcon.SelectedItem.Text, cbNewHostGlobal.Checked);

                    //clear selections
                    txtNewHostExternalAddress.Text = "";
                    txtNewHostInternalAddress.Text = "";
                    txtNewHostLabel.Text = "";
                    // The Global checkbox is reset after a successful add; btnHostClear_Click
                    // leaves it as it is.
                    this.cbNewHostGlobal.Checked = false;
                    this.ddlNewHostIcon.SelectedIndex = 0;

                    //reload hosts
                    this.GridHosts.DataBind();
                }
                else {
                    lblHostError.Text = "Label, one address and icon are required";
                }
            }
            else
            {
                lblHostError.Text = "Label, one address and icon are required";
            }
        }

        protected void btnHostClear_Click(object sender, EventArgs e)
        {
            this.ClearErrors();
            //clear selections
            txtNewHostExternalAddress.Text = "";
            txtNewHostInternalAddress.Text = "";
            txtNewHostLabel.Text = "";
            this.ddlNewHostIcon.SelectedIndex = 0;
        }

        #endregion

        #region users
        /// <summary>
        /// Adds a user with the chosen header logo, which may be the blank entry. Only the username
        /// is required.
        /// </summary>
        protected void btnUserAdd_Click(object sender, EventArgs e)
        {
            this.ClearErrors();

            if (!string.IsNullOrEmpty(this.txtNewUsername.Text))
            {
                UserDAO.Insert(txtNewUsername.Text, this.ddlNewLogoImage.SelectedValue);

                //clear selections
                this.txtNewUsername.Text = "";
                // Puts the logo list back to the stored default so the next user starts from it.
                this.ddlNewLogoImage.SelectedValue = GeneralSettingsDAO.Select("LogoImage");

                //reload users
                this.GridUsers.DataBind();
            }
            else
            {
                this.lblUserError.Text = "Username is required";
            }
        }

        /// <summary>
        /// add blank item to top of new logo image dropdown
        /// </summary>
        protected void ddlNewLogoImage_DataBound(object sender, EventArgs e)
        {
            DropDownList ddl = ((DropDownList)sender);
            // Binding replaces the list items, so each bind adds exactly one blank entry here at
            // index 0.
            ddl.Items.Insert(0, new ListItem("", ""));
        }

        protected void btnUserClear_Click(object sender, EventArgs e)
        {
            this.ClearErrors();
            //clear selections
            this.txtNewUsername.Text = "";
            this.ddlNewLogoImage.SelectedValue = GeneralSettingsDAO.Select("LogoImage");
        }
        #endregion

        #region user access
        /// <summary>
        /// Grants one user access to one host; both lists must be past the blank entry at index 0.
        /// </summary>
        protected void btnUserAccessAdd_Click(object sender, EventArgs e)
        {
            this.ClearErrors();

            if (this.ddlUserList.SelectedIndex > 0 && this.ddlHostList.SelectedIndex > 0)
            {
                // The host list's values are integer host IDs, so int.Parse expects a numeric
                // SelectedValue.
                UserAccessDAO.Insert(this.ddlUserList.SelectedValue, int.Parse(this.ddlHostList.SelectedValue));

                //clear selections
                this.ddlUserList.SelectedIndex = 0;
                this.ddlHostList.SelectedIndex = 0;

                //reload user access
                this.GridUserAccess.DataBind();
            }
            else
            {
                this.lblUserAccessError.Text = "All fields are required";
            }
        }

        protected void btnUserAccessClear_Click(object sender, EventArgs e)
        {
            this.ClearErrors();
            //clear selections
            this.ddlUserList.SelectedIndex = 0;
            this.ddlHostList.SelectedIndex = 0;
        }
        #endregion

        #region logo images
        /// <summary>
        /// Saves an uploaded .gif under data/ with its own file name, replacing any file with the
        /// same name. Other files are ignored, and the grid is rebound in both cases so it shows
        /// what is on disk.
        /// </summary>
        protected void btnLogoAdd_Click(object sender, EventArgs e)
        {
            string fileName = "";
            if (this.fileLogoImage.HasFile && fileLogoImage.FileName.EndsWith("gif", StringComparison.CurrentCultureIgnoreCase))
            {
                fileName = "data/" + fileLogoImage.FileName;
                this.fileLogoImage.SaveAs(AppDomain.CurrentDomain.BaseDirectory + fileName);
            }

            this.GridLogoImages.DataBind();
        }
        #endregion

        /// <summary>
        /// The command name carries the step index to open, so it must be an integer for int.Parse.
        /// </summary>
        protected void lnkFix_Click(object sender, CommandEventArgs e)
        {
            this.Wizard1.ActiveStepIndex = int.Parse(e.CommandName);
        }

        #region activation
        /// <summary>
        /// Returns true when a typed key passes validation, or when the key box is blank and the
        /// evaluation has not expired. Only a valid typed key is written to LicenseKey and made the
        /// current license.
        /// </summary>
        private bool UpdateLicense()
        {
            bool valid = false;
            //do we have a license to activate
            if (string.IsNullOrEmpty(this.txtLicense.Text.Trim()))
            {
                if (ActivationDAO.IsEvaluationExpired()){
                    this.lblActivationMessage.Text = "License is required to activate the portal";
                }
                else{
                    valid = true;
                }
            }
            else
            {
                Infralution.Licensing.EncryptedLicense encryptedLicense = ActivationDAO.GetEncryptedLicense(this.txtLicense.Text.Trim());
                //is it a valid license key
                if (encryptedLicense == null)
                {
                    this.lblActivationMessage.Text = "License key is not valid";
                }
                else
                {
                    try
                    {
                        LicenseInfo lic = ActivationDAO.GetLicenseInfo(encryptedLicense.ProductInfo);

                        string failReason;
                        if (ActivationDAO.IsKeyValid(lic, out failReason))
                        {
                            this.lblActivationMessage.Text = "";
                            valid = true;
                            //if the license key is valid then update the settings table
                            GeneralSettingsDAO.Update("LicenseKey", this.txtLicense.Text.Trim());

                            ActivationDAO.CurrentLicense = lic;
                        }
                        else
                        {
                            this.lblActivationMessage.Text = failReason;
                        }
                    }
                    catch { this.lblActivationMessage.Text = "License key failed validation"; }
                }
            }
            return valid;
        }

        /// <summary>
        /// Checks and stores a typed key without activating, then redraws the step with the result.
        /// </summary>
        protected void lnkVerifyLicense_Click(object sender, EventArgs e)
        {
            this.UpdateLicense();
            this.LoadActivation();
        }
        protected void btnActivate_Click(object sender, EventArgs e)
        {
            //save license
            if (UpdateLicense() && ActivationDAO.IsValid() && !ActivationDAO.IsActive())
            {
                ActivationDAO.Activate();
            }
            this.LoadActivation();
        }

        protected void btnDeactivate_Click(object sender, EventArgs e)
        {
            // Deactivates only if the portal is currently active; the step is redrawn either way.
            if (ActivationDAO.IsActive())
            {
                ActivationDAO.Deactivate();
            }
            this.LoadActivation();
        }

        #endregion

        /// <summary>
        /// Checks again whether the data can be written and shows or hides the introduction's error
        /// panel to match.
        /// </summary>
        protected void btnError_Command(object sender, CommandEventArgs e)
        {
            LoadIntroduction();
        }
    }
}

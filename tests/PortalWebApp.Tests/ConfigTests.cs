/*
 * Drives the configuration wizard as the signed-in administrator and checks the rendered text and
 * HTML, the posted form fields and the files in the site folder. Each test starts from
 * this.Admin(), moves with Step to a numbered wizard step, and then sends the WebForms postbacks a
 * browser would send: button clicks, link postbacks and grid commands such as Edit$1 or Delete$0.
 * The tests use step 1 for general settings, 2 for support, 3 for links, 4 for users, 5 for hosts,
 * 6 for access, 7 for header images, 8 for the Cisco NAT config and 9 for activation. Some tests
 * first create users, hosts or images in earlier steps, because later steps refer to them by name.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PortalWebApp.Tests
{
    public class ConfigTests : PageTest
    {
        public ConfigTests(Site site) : base(site)
        {
        }

        /// <summary>
        /// Edits the grid row that shows a value: the row's edit link, the new value in place of the old, then its update link
        /// </summary>
        private static void EditRow(Browser admin, string grid, int row, string oldValue, string newValue)
        {
            // Edit$row puts that row of the grid into edit mode, so the edit textbox and its
            // update link exist only after this postback. The row index counts from zero in the
            // grid's displayed order. Links are listed Intranet then Mail, so row 1 is Mail.
            admin.PostBack("Wizard1$" + grid, "Edit$" + row);
            // Finds the edit textbox by the value it holds now. Single throws unless exactly one
            // field of that grid holds oldValue, so the old value must be unique among the grid's
            // fields.
            string field = admin.Fields().Single(f => f.Key.StartsWith("Wizard1$" + grid) && f.Value == oldValue).Key;
            // The rendered href encodes the quotes around the postback target as &#39;. The
            // pattern takes the first Wizard1$grid$ctlNN$ctl00 target in the page.
            string update = Regex.Match(admin.Html, "__doPostBack\\(&#39;(Wizard1\\$" + grid + "\\$ctl\\d+\\$ctl00)&#39;").Groups[1].Value;
            // Posts the update with the new value under the edit textbox's field name.
            admin.PostBack(update, "", Values(field, newValue));
        }

        [Fact]
        public void TheWizardIsForTheAdministratorAndIntroducesANewSiteWithoutAWriteError()
        {
            Browser admin = this.Admin();
            Assert.Contains("Introduction", admin.Text);
            Assert.DoesNotContain("cannot be written", admin.Text);
            // Opening the wizard leaves the data file in the site folder, and the page reports no
            // write error.
            Assert.True(File.Exists(Path.Combine(this.Site.Folder, "data/PortalDataSet.xml")));

            var visitor = new Browser(this.Site);
            // A browser that has not signed in is redirected to Default.aspx with a ReturnUrl.
            visitor.Get("Config.aspx");
            Assert.Contains("Default.aspx?ReturnUrl=", visitor.Url);
        }

        [Fact]
        public void GeneralSettingsLoadWithTheirDefaultsAndSaveAndABlankPasswordKeepsTheOldOne()
        {
            Browser admin = this.Admin();
            Step(admin, 1);
            var fields = admin.Fields();
            Assert.Equal("Remote Access Portal", fields["Wizard1$txtPortalName"]);
            Assert.Equal("192.168.,10.,127.0.0.1", fields["Wizard1$txtInternalAddresses"]);
            Assert.Equal("admin", fields["Wizard1$txtAdminUsername"]);
            Assert.NotEmpty(fields["Wizard1$txtActiveDirectory"]);

            // The legal notice is posted empty, and the default link then fills the field with the
            // standard notice text.
            admin.PostBack("Wizard1$lnkDefaultLegalNotice", "", Values("Wizard1$txtLegalNotice", ""));
            Assert.StartsWith("This system is for the use of authorized users only.", admin.Fields()["Wizard1$txtLegalNotice"]);

            admin.Click(Next, Values("Wizard1$txtPortalName", "Acme Access", "Wizard1$txtActiveDirectory", "example", "Wizard1$txtAdminPassword", "s3cret"));
            Step(admin, 1);
            Assert.Equal("Acme Access", admin.Fields()["Wizard1$txtPortalName"]);
            // The directory name entered as "example" reads back as "EXAMPLE".
            Assert.Equal("EXAMPLE", admin.Fields()["Wizard1$txtActiveDirectory"]);
            // Saving with a blank admin password keeps "s3cret", as the sign-ins below show. The
            // following assertion checks that the data file holds no plain "s3cret".
            admin.Click(Next, Values("Wizard1$txtAdminPassword", ""));
            Assert.DoesNotContain("s3cret", File.ReadAllText(Path.Combine(this.Site.Folder, "data/PortalDataSet.xml")));

            var browser = new Browser(this.Site);
            // After the password change, the old "admin" password is refused and only the new one
            // signs in.
            browser.SignIn("admin", "admin");
            Assert.Contains("Your login attempt was not successful", browser.Text);
            browser.SignIn("admin", "s3cret");
            Assert.Contains("User: admin", browser.Text);
        }

        [Fact]
        public void SupportSettingsSaveAndTheSupportImageIsUploadedAndRemoved()
        {
            Browser admin = this.Admin();
            Step(admin, 2);
            Assert.Matches("must accept mail from this server \\(\\S+\\)", admin.Text);
            Assert.Contains("No image uploaded", admin.Text);
            // Checked boxes are posted as "on", and the last two arguments upload support.gif with
            // the click.
            admin.Click(Next, Values("Wizard1$cbSupportAsText", "on", "Wizard1$txtSupportEmail", "help@example.test", "Wizard1$cbSupportAsImage", "on",
                "Wizard1$txtSupportSMTP", "smtp.example.test", "Wizard1$txtSupportSenderEmail", "portal@example.test"), "Wizard1$fileSupportImage", "support.gif");

            Step(admin, 2);
            var fields = admin.Fields();
            Assert.Equal("on", fields["Wizard1$cbSupportAsText"]);
            // An unchecked box is missing from the posted fields altogether.
            Assert.False(fields.ContainsKey("Wizard1$cbSupportAsLink"));
            Assert.Equal("smtp.example.test", fields["Wizard1$txtSupportSMTP"]);
            Assert.Contains("id=\"Wizard1_imgSupportImage\" src=\"images/support.gif\"", admin.Html);

            // Removing the image deletes images/support.gif from the site folder as well as from
            // the page.
            admin.PostBack("Wizard1$lnkRemoveCurrentImage");
            Assert.False(File.Exists(Path.Combine(this.Site.Folder, "images/support.gif")));
            Assert.Contains("No image uploaded", admin.Text);
        }

        [Fact]
        public void GlobalLinksAreAddedEditedAndDeleted()
        {
            Browser admin = this.Admin();
            Step(admin, 3);
            admin.Click("Wizard1$btnLinkAdd", Values("Wizard1$txtNewLinkLabel", "Mail", "Wizard1$txtNewLinkURL", "http://mail.example.test/"));
            admin.Click("Wizard1$btnLinkAdd", Values("Wizard1$txtNewLinkLabel", "Intranet", "Wizard1$txtNewLinkURL", "http://intranet.example.test/"));
            // An empty URL is refused, so the grid keeps two links. They are listed alphabetically
            // even though Mail was added first.
            admin.Click("Wizard1$btnLinkAdd", Values("Wizard1$txtNewLinkLabel", "Wiki", "Wizard1$txtNewLinkURL", ""));
            Assert.Contains("All fields are required", admin.Text);
            Assert.Contains("Intranet http://intranet.example.test/ Edit Delete Mail http://mail.example.test/", admin.Text);

            EditRow(admin, "GridLinks", 1, "Mail", "Webmail");
            Assert.Contains("Webmail http://mail.example.test/", admin.Text);
            // After the edit, row 0 is Intranet, so only Webmail remains.
            admin.PostBack("Wizard1$GridLinks", "Delete$0");
            Assert.DoesNotContain("Intranet", admin.Text);
            Assert.Contains("Webmail", admin.Text);
        }

        [Fact]
        public void UsersAreAddedWithALogoCountedDeletedAndNeedAName()
        {
            Browser admin = this.Admin();
            // A header image must be uploaded in step 7 before a user can be given it from
            // ddlNewLogoImage.
            Step(admin, 7);
            admin.Click("Wizard1$btnLogoAdd", null, "Wizard1$fileLogoImage", "acme.gif");
            Step(admin, 4);
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", ""));
            Assert.Contains("Username is required", admin.Text);
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "alice"));
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "bob"));
            // Adding "Alice" does not add a second row: the expected grid text shows one alice row
            // with her two hosts and bob with none.
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "Alice", "Wizard1$ddlNewLogoImage", "acme.gif"));
            Step(admin, 5);
            AddHost(admin, "PC1", "203.0.113.5", "", false);
            AddHost(admin, "PC2", "203.0.113.6", "", false);
            Step(admin, 6);
            Grant(admin, "alice", "PC1");
            Grant(admin, "alice", "PC2");

            Step(admin, 4);
            Assert.Contains("Delete alice 2 Delete bob 0", admin.Text);
            // Deleting alice, row 0, also removes her grants, so step 6 then shows no access.
            admin.PostBack("Wizard1$GridUsers", "Delete$0");
            Assert.Contains("Username Hosts Delete bob 0 Username", admin.Text);
            Step(admin, 6);
            Assert.Contains("No access granted", admin.Text);
        }

        [Fact]
        public void HostsAreAddedEditedAndDeletedWithTheirAccess()
        {
            Browser admin = this.Admin();
            Step(admin, 4);
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "alice"));
            Step(admin, 5);
            // The trailing colon on the external address is dropped, so the grid shows
            // 203.0.113.5.
            AddHost(admin, "PC1", "203.0.113.5:", "192.168.1.5:3390", false);
            AddHost(admin, "Shared", "203.0.113.7", "", true);
            // Label and address are given but no icon, so the host is refused.
            admin.Click("Wizard1$btnHostAdd", Values("Wizard1$txtNewHostLabel", "PC3", "Wizard1$txtNewHostExternalAddress", "203.0.113.8"));
            Assert.Contains("Label, one address and icon are required", admin.Text);
            // A host with neither address is refused too.
            AddHost(admin, "PC4", "", "", false);
            Assert.Contains("Label, one address and icon are required", admin.Text);
            // The grid lists Shared before PC1, so PC1 is row 1 in the edit below.
            Assert.Contains("Shared 203.0.113.7 Workstation Edit Delete PC1 203.0.113.5 192.168.1.5:3390 Workstation", admin.Text);

            EditRow(admin, "GridHosts", 1, "PC1", "Office PC");
            Assert.Contains("Office PC 203.0.113.5 192.168.1.5:3390 Workstation", admin.Text);

            Step(admin, 6);
            Grant(admin, "alice", "Office PC");
            Assert.Contains("alice Office PC", admin.Text);
            Step(admin, 5);
            // Deleting the host, row 1, also removes the grant made on it.
            admin.PostBack("Wizard1$GridHosts", "Delete$1");
            Assert.DoesNotContain("Office PC", admin.Text);
            Step(admin, 6);
            Assert.Contains("No access granted", admin.Text);
        }

        [Fact]
        public void AccessIsGrantedOnceNeedsAUserAndAHostAndIsRevoked()
        {
            Browser admin = this.Admin();
            Step(admin, 4);
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "alice"));
            Step(admin, 5);
            AddHost(admin, "PC1", "203.0.113.5", "", false);
            AddHost(admin, "PC2", "203.0.113.6", "", false);

            Step(admin, 6);
            // A grant without a user is refused.
            Grant(admin, "", "PC1");
            Assert.Contains("All fields are required", admin.Text);
            Grant(admin, "alice", "PC1");
            // Granting the same pair again does not add a row, as UserAccessDAO.Insert skips a
            // pair that exists. The grid shows alice and PC1 once.
            Grant(admin, "alice", "PC1");
            Grant(admin, "alice", "PC2");
            Assert.Contains("Revoke alice PC1 203.0.113.5 Revoke alice PC2 203.0.113.6 User", admin.Text);
            // Row 0 is alice's PC1 grant, and only the PC2 grant stays.
            admin.PostBack("Wizard1$GridUserAccess", "Delete$0");
            Assert.Contains("Revoke alice PC2 203.0.113.6 User", admin.Text);
            Assert.DoesNotContain("alice PC1", admin.Text);

            // These two links jump from the access step back to the users and hosts steps.
            admin.PostBack("Wizard1$LinkButton3");
            Assert.Contains("Users Username Hosts", admin.Text);
            Step(admin, 6);
            admin.PostBack("Wizard1$LinkButton4");
            Assert.Contains("Hosts Icon Label", admin.Text);
        }

        [Fact]
        public void AHeaderImageInUseIsKeptAndAnUnusedOneIsDeleted()
        {
            Browser admin = this.Admin();
            Step(admin, 7);
            admin.Click("Wizard1$btnLogoAdd", null, "Wizard1$fileLogoImage", "acme.gif");
            admin.Click("Wizard1$btnLogoAdd", null, "Wizard1$fileLogoImage", "other.gif");
            // notes.txt is not listed; only the two gif images appear.
            admin.Click("Wizard1$btnLogoAdd", null, "Wizard1$fileLogoImage", "notes.txt");
            Assert.Contains("Delete acme.gif Delete other.gif Image", admin.Text);
            Step(admin, 4);
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "alice", "Wizard1$ddlNewLogoImage", "acme.gif"));

            Step(admin, 7);
            // acme.gif, used by alice, is kept, so it stays at row 0 and other.gif is still row 1
            // for the next delete.
            admin.PostBack("Wizard1$GridLogoImages", "Delete$0");
            admin.PostBack("Wizard1$GridLogoImages", "Delete$1");
            Assert.True(File.Exists(Path.Combine(this.Site.Folder, "data/acme.gif")));
            Assert.False(File.Exists(Path.Combine(this.Site.Folder, "data/other.gif")));
            Assert.Contains("Delete acme.gif Image", admin.Text);
        }

        [Fact]
        public void CiscoNatConfigHasALinePerHostWithBothAddresses()
        {
            Browser admin = this.Admin();
            Step(admin, 5);
            AddHost(admin, "PC1", "203.0.113.5:3390", "192.168.1.5", false);
            AddHost(admin, "PC2", "203.0.113.6", "192.168.1.6:3391", false);
            AddHost(admin, "Outside", "203.0.113.7", "", true);

            Step(admin, 8);
            Assert.Equal(new[] { "ip nat inside source static tcp 192.168.1.5 3389 203.0.113.5 3390 extendable",
                "ip nat inside source static tcp 192.168.1.6 3391 203.0.113.6 3389 extendable" },
                Regex.Matches(admin.Html, "ip nat [^\n]*").Cast<Match>().Select(m => m.Value.Trim()));
        }

        [Fact]
        public void ActivationListsWhatIsMissingRefusesKeysAndActivatesAndDeactivates()
        {
            Browser admin = this.Admin();
            Step(admin, 9);
            // The new site lists a missing Active Directory setting, has 30 evaluation days left,
            // and keeps Activate disabled while any check fails.
            Assert.Contains("Active Directory is required fix", admin.Text);
            Assert.Contains("(30 days left)", admin.Text);
            Assert.Contains("Status: Inactive", admin.Text);
            Assert.Contains("name=\"Wizard1$btnActivate\" value=\"Activate\" disabled=\"disabled\"", admin.Html);

            // EncryptedLicenseProvider.ValidateLicenseKey returns null for every key, so any key
            // entered here is reported as not valid.
            admin.PostBack("Wizard1$lnkVerifyLicense", "", Values("Wizard1$txtLicense", "AAAA-BBBB-CCCC-DDDD"));
            Assert.Contains("License key is not valid", admin.Text);

            // ctl02 is the first data row of the validation grid. Its fix link opens general
            // settings, where saving "example" clears the last failing check.
            admin.PostBack("Wizard1$GridValidationResults$ctl02$lnkFix");
            Assert.Contains("General Settings Portal name", admin.Text);
            admin.Click(Next, Values("Wizard1$txtActiveDirectory", "example"));
            Step(admin, 9);
            Assert.Contains("Every setting is valid", admin.Text);
            // With every check passing, activation succeeds with a blank key during the
            // evaluation.
            admin.Click("Wizard1$btnActivate", Values("Wizard1$txtLicense", ""));
            Assert.Contains("Status: Active", admin.Text);
            admin.Click("Wizard1$btnDeactivate");
            Assert.Contains("Status: Inactive", admin.Text);

            string dataFile = Path.Combine(this.Site.Folder, "data/PortalDataSet.xml");
            // Group 1 keeps the EvaluationExpiration tags, and the value is replaced by today's
            // date plus one year. The page then reports the evaluation licence as tampered with.
            File.WriteAllText(dataFile, Regex.Replace(File.ReadAllText(dataFile),
                "(<SettingName>EvaluationExpiration</SettingName>\\s*<SettingValue>)[^<]*", "${1}" + System.DateTime.Today.AddYears(1)));
            Step(admin, 9);
            Assert.Contains("Evaluation license has been tempered with", admin.Text);
        }
    }
}

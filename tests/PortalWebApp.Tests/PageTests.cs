/*
 * End-to-end tests that drive the portal's pages over HTTP through the scriptless Browser, against
 * the shared Site fixture. Each test constructor resets the site, so every test starts without
 * data or uploaded images. Being in one xUnit collection, the tests share one server and run one
 * after another. PageTest helpers sign in as the administrator, jump to wizard steps by their
 * sidebar buttons, and fill and submit the wizard's forms by field name. SignInTests check the
 * sign-in rules and the page frame; RemoteDesktopTests check the connection links each user
 * receives.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PortalWebApp.Tests
{
    /// <summary>
    /// Tests that drive the real pages over HTTP; each starts from a new site
    /// </summary>
    [Collection("site")]
    public abstract class PageTest
    {
        /// <summary>
        /// Posted name of the wizard's Next button; clicking it submits the current step's fields.
        /// </summary>
        protected const string Next = "Wizard1$StepNavigationTemplateContainerID$StepNextButton";

        protected PageTest(Site site)
        {
            this.Site = site;
            // xUnit runs the constructor for every test, so resetting here clears what the
            // previous test left on the shared server.
            site.Reset();
        }

        protected Site Site { get; private set; }

        /// <summary>
        /// Arguments alternate between names and values; for example ("a", "1", "b", null) gives a
        /// mapped to 1 and b mapped to null. A null value later drops that field from the post, and
        /// an odd count throws on the missing value.
        /// </summary>
        protected static Dictionary<string, string> Values(params string[] namesAndValues)
        {
            var values = new Dictionary<string, string>();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                values[namesAndValues[i]] = namesAndValues[i + 1];
            }
            return values;
        }

        /// <summary>
        /// The administrator on the configuration wizard
        /// </summary>
        protected Browser Admin()
        {
            var admin = new Browser(this.Site);
            // A new site accepts admin with password admin, as the sign-in tests show.
            admin.SignIn("admin", "admin");
            admin.Get("Config.aspx");
            return admin;
        }

        protected static void Step(Browser admin, int index)
        {
            // Sidebar buttons are numbered from zero with two digits, so index 4 posts a target
            // ending in ctl04; this postback moves the wizard to that step.
            admin.PostBack(string.Format("Wizard1$SideBarContainer$SideBarList$ctl{0:00}$SideBarButton", index));
        }

        /// <summary>
        /// Sets the directory domain and the internal addresses, lists the users, then activates the portal, all through the wizard
        /// </summary>
        protected Browser Activate(string internalAddresses, params string[] users)
        {
            Browser admin = this.Admin();
            // Step 1 holds the directory domain and the internal addresses; clicking Next saves
            // them.
            Step(admin, 1);
            admin.Click(Next, Values("Wizard1$txtActiveDirectory", "example", "Wizard1$txtInternalAddresses", internalAddresses));
            // Step 4 adds each listed user through Button1.
            Step(admin, 4);
            foreach (string user in users)
            {
                admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", user));
            }
            // Step 9 holds the activation button; the page then reports the portal as Active.
            Step(admin, 9);
            admin.Click("Wizard1$btnActivate");
            Assert.Contains("Status: Active", admin.Text);
            return admin;
        }

        protected static void AddHost(Browser admin, string label, string external, string internalAddress, bool global)
        {
            // Only a ticked box posts "on"; a null value leaves the global box out, so the host is
            // not global.
            admin.Click("Wizard1$btnHostAdd", Values("Wizard1$txtNewHostLabel", label, "Wizard1$txtNewHostExternalAddress", external,
                "Wizard1$txtNewHostInternalAddress", internalAddress, "Wizard1$ddlNewHostIcon", "images/workstation.gif", "Wizard1$cbNewHostGlobal", global ? "on" : null));
        }

        protected static void Grant(Browser admin, string user, string host)
        {
            // The host list posts ids, so the option whose text is the label is looked up on the
            // current page first.
            admin.Click("Wizard1$btnUserAccessAdd", Values("Wizard1$ddlUserList", user, "Wizard1$ddlHostList", admin.OptionValue("Wizard1$ddlHostList", host)));
        }
    }

    public class SignInTests : PageTest
    {
        public SignInTests(Site site) : base(site)
        {
        }

        [Fact]
        public void TheAdministratorSignsInToTheHomePageWithTheConfigurationLinkAndSignsOut()
        {
            var browser = new Browser(this.Site);
            browser.SignIn("admin", "wrong");
            // A wrong password gives the standard failure text.
            Assert.Contains("Your login attempt was not successful", browser.Text);

            // The admin name matches regardless of case but is shown as typed, and on a new site
            // the loopback source is reported as internal.
            browser.SignIn("ADMIN", "admin");
            Assert.Contains("User: ADMIN Source IP: 127.0.0.1 ( internal )", browser.Text);
            Assert.Contains("href=\"Config.aspx\"", browser.Html);
            Assert.Contains("href=\"RemoteDesktop.aspx\"", browser.Html);

            // Posting back the login status control signs the user out and returns the login form.
            browser.PostBack("ctl00$Content$LoginView1$LoginStatus1$ctl00");
            Assert.Contains("User Name:", browser.Text);
        }

        [Fact]
        public void ADirectoryUserSignsInOnlyWhileThePortalIsActiveAndOnlyWhenListedOrWhenEveryDirectoryUserMay()
        {
            var alice = new Browser(this.Site);
            alice.SignIn("alice", "alice-secret");
            // Before activation, directory users are turned away with this message.
            Assert.Contains("Portal is not activated", alice.Text);

            // With internal prefix 10. the loopback source is external, and only alice is listed.
            Browser admin = this.Activate("10.", "alice");

            alice.SignIn("alice", "wrong");
            Assert.Contains("Your login attempt was not successful", alice.Text);
            alice.SignIn("alice", "alice-secret");
            Assert.Contains("User: alice Source IP: 127.0.0.1 ( external )", alice.Text);
            Assert.DoesNotContain("Config.aspx", alice.Html);
            // A user who is not the administrator and asks for the configuration page is sent to
            // Default.aspx.
            alice.Get("Config.aspx");
            Assert.EndsWith("/Default.aspx", alice.Url);
            // Copying the admin's page gives alice a wizard form to post with her own cookies. The
            // deactivate click is refused with a redirect, and bob's later sign-in shows the
            // portal stayed active.
            alice.Html = admin.Html;
            alice.Url = admin.Url;
            alice.Click("Wizard1$btnDeactivate");
            Assert.EndsWith("/Default.aspx", alice.Url);

            var bob = new Browser(this.Site);
            // Bob is not listed, so he is refused while only listed users may sign in.
            bob.SignIn("bob", "bob-secret");
            Assert.Contains("Your login attempt was not successful", bob.Text);

            Step(admin, 1);
            // Ticking directory access on step 1 opens sign-in to directory users who are not
            // listed.
            admin.Click(Next, Values("Wizard1$cbActiveDirectoryAccess", "on"));
            bob.SignIn("bob", "bob-secret");
            Assert.Contains("User: bob", bob.Text);
            var carol = new Browser(this.Site);
            carol.SignIn("carol", "carol-secret");
            Assert.Contains("Your login attempt was not successful", carol.Text);
        }

        [Fact]
        public void TheHomePageListsTheGlobalLinksAndTellsWhereTheUserIs()
        {
            Browser admin = this.Admin();
            Step(admin, 3);
            // Links are added on step 3. The home page shows Intranet before Mail, though Intranet
            // was added second.
            admin.Click("Wizard1$btnLinkAdd", Values("Wizard1$txtNewLinkLabel", "Mail", "Wizard1$txtNewLinkLongLabel", "Web mail", "Wizard1$txtNewLinkURL", "http://mail.example.test/"));
            admin.Click("Wizard1$btnLinkAdd", Values("Wizard1$txtNewLinkLabel", "Intranet", "Wizard1$txtNewLinkLongLabel", "News", "Wizard1$txtNewLinkURL", "http://intranet.example.test/"));

            var home = new Browser(this.Site);
            home.SignIn("admin", "admin");
            Assert.Contains("Intranet News Mail Web mail", home.Text);
            Assert.Contains("href=\"http://mail.example.test/\"", home.Html);

            Step(admin, 1);
            // Changing the internal prefixes makes the loopback source external on the next page
            // load.
            admin.Click(Next, Values("Wizard1$txtInternalAddresses", "192.168."));
            home.Get("Default.aspx");
            Assert.Contains("Source IP: 127.0.0.1 ( external )", home.Text);
        }

        [Fact]
        public void TheFrameShowsTheNameNoticeSupportVersionAndHeaderLogoAsSet()
        {
            var visitor = new Browser(this.Site);
            visitor.Get("Default.aspx");
            // A new site shows the default title and legal notice, and no support line.
            Assert.Matches("<title>\\s*Remote Access Portal\\s*</title>", visitor.Html);
            Assert.Contains("Legal notice: This system is for the use of authorized users only.", visitor.Text);
            Assert.DoesNotContain("Support:", visitor.Text);
            Assert.Contains("Version 1.0.0.0", visitor.Text);

            Browser admin = this.Admin();
            Step(admin, 1);
            // An empty legal notice hides the notice line entirely.
            admin.Click(Next, Values("Wizard1$txtPortalName", "Acme Access", "Wizard1$txtLegalNotice", ""));
            // The second Next saves step 2's support text, image and link together; the upload
            // ends up as images/support.gif, which Site.Reset deletes.
            admin.Click(Next, Values("Wizard1$cbSupportAsText", "on", "Wizard1$txtSupportPhoneNumber", "555-0100", "Wizard1$txtSupportEmail", "help@example.test",
                "Wizard1$cbSupportAsImage", "on", "Wizard1$cbSupportAsLink", "on", "Wizard1$txtSupportUrl", "http://help.example.test/"), "Wizard1$fileSupportImage", "support.gif");
            visitor.Get("Default.aspx");
            Assert.Contains("Acme Access", visitor.Html);
            Assert.DoesNotContain("Legal notice", visitor.Text);
            Assert.Contains("Support: phone: 555-0100 e-mail: help@example.test Support request", visitor.Text);
            Assert.Contains("src=\"images/support.gif\"", visitor.Html);
            Assert.Contains("href=\"http://help.example.test/\"", visitor.Html);

            visitor.SignIn("admin", "admin");
            // With no logo chosen, the header shows the spacer image; the path is asserted with
            // the backslash the page writes.
            Assert.Contains("src=\"images\\spacer.gif\"", visitor.Html);
            Step(admin, 7);
            // Logos are uploaded on step 7 and served from the data folder under their file names.
            admin.Click("Wizard1$btnLogoAdd", null, "Wizard1$fileLogoImage", "acme.gif");
            admin.Click("Wizard1$btnLogoAdd", null, "Wizard1$fileLogoImage", "admin.gif");
            Step(admin, 1);
            // The default logo is picked on step 1 and shows for a user who has no logo of their
            // own.
            admin.Click(Next, Values("Wizard1$ddlDefaultLogoImage", "acme.gif"));
            visitor.Get("Default.aspx");
            Assert.Contains("src=\"data\\acme.gif\"", visitor.Html);
            Step(admin, 4);
            // Adding admin as a user with its own logo overrides the default for that account.
            admin.Click("Wizard1$Button1", Values("Wizard1$txtNewUsername", "admin", "Wizard1$ddlNewLogoImage", "admin.gif"));
            visitor.Get("Default.aspx");
            Assert.Contains("src=\"data\\admin.gif\"", visitor.Html);
        }
    }

    public class RemoteDesktopTests : PageTest
    {
        public RemoteDesktopTests(Site site) : base(site)
        {
        }

        private static List<string> Connections(Browser browser)
        {
            // Groups 1 to 5 are address, width, height, icon and label, rebuilt as "label address
            // WxH icon" to compare with the expected lists.
            return Regex.Matches(browser.Html, "<a href='rdp://full%20address=s:([^&]*)&amp;desktopwidth=i:(\\d+)&amp;desktopheight=i:(\\d+)'>\\s*<img src='([^']*)' alt=\"\" /> ([^<]*)</a>")
                .Cast<Match>().Select(m => string.Join(" ", m.Groups[5].Value, m.Groups[1].Value, m.Groups[2].Value + "x" + m.Groups[3].Value, m.Groups[4].Value)).ToList();
        }

        [Fact]
        public void EachUserSeesTheGlobalAndTheirOwnHostsAsConnectionLinksForTheirLocationAndSize()
        {
            var anonymous = new Browser(this.Site);
            anonymous.Get("RemoteDesktop.aspx");
            // Anonymous requests are redirected to the sign-in page with a return URL.
            Assert.Contains("Default.aspx?ReturnUrl=", anonymous.Url);

            Browser admin = this.Activate("192.168.", "alice", "bob");
            // Hosts are added on step 5, and grants are made on step 6.
            Step(admin, 5);
            AddHost(admin, "Alice one", "203.0.113.5:3390", "127.0.0.5", false);
            // Alice two gives a port only on its internal address.
            AddHost(admin, "Alice two", "203.0.113.6", "127.0.0.6:3391", false);
            AddHost(admin, "Shared", "203.0.113.7", "127.0.0.7", true);
            Step(admin, 6);
            Grant(admin, "alice", "Alice one");
            Grant(admin, "alice", "Alice two");

            var alice = new Browser(this.Site);
            alice.SignIn("alice", "alice-secret");
            // rW and rH set the desktop size in the links and preselect it in the size list.
            alice.Get("RemoteDesktop.aspx?rW=1024&rH=768");
            // This page writes External with a capital letter, unlike the home page.
            Assert.Contains("User: alice Source IP: 127.0.0.1 ( External )", alice.Text);
            // Global hosts come before granted ones, and each external address carries its own
            // port or 3389.
            Assert.Equal(new[] { "Shared 203.0.113.7:3389 1024x768 images/workstation.gif", "Alice one 203.0.113.5:3390 1024x768 images/workstation.gif",
                "Alice two 203.0.113.6:3389 1024x768 images/workstation.gif" }, Connections(alice));
            Assert.Contains("document.getElementById('ctl00_Content_ddlSize').value = '1024x768'", alice.Html);
            Assert.Contains("href=\"Default.aspx\"", alice.Html);

            var bob = new Browser(this.Site);
            bob.SignIn("bob", "bob-secret");
            // A width and height the page does not accept fall back to 800x600.
            bob.Get("RemoteDesktop.aspx?rW=100&rH=5000");
            Assert.Equal(new[] { "Shared 203.0.113.7:3389 800x600 images/workstation.gif" }, Connections(bob));

            Step(admin, 1);
            // With 127. internal, alice is inside and gets internal addresses, each with its own
            // port or 3389. With no size given, the links use 800x600.
            admin.Click(Next, Values("Wizard1$txtInternalAddresses", "127."));
            alice.Get("RemoteDesktop.aspx");
            Assert.Contains("( Internal )", alice.Text);
            Assert.Equal(new[] { "Shared 127.0.0.7:3389 800x600 images/workstation.gif", "Alice one 127.0.0.5:3389 800x600 images/workstation.gif",
                "Alice two 127.0.0.6:3391 800x600 images/workstation.gif" }, Connections(alice));
        }
    }
}

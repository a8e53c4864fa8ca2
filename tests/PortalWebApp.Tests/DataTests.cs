/*
 * Unit tests that call the data access classes directly against the XML data file beside the test
 * assembly. DataTest deletes that file before each test, so every test sees a new site. The
 * assembly attribute turns off parallel runs because all tests share that one file. DataStoreTests
 * cover how the file is created, read again and replaced; ActivationTests cover the activation
 * summary, the evaluation period and licence checks; UserAccessTests cover internal addresses and
 * host grants. SetEvaluationExpiration writes an end date together with its checksum, so tests can
 * move the evaluation end without the integrity check failing.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortalWebApp.Tests
{
    /// <summary>
    /// Each test starts from an empty data folder beside the test assembly, as a new site does
    /// </summary>
    public abstract class DataTest
    {
        /// <summary>
        /// Concatenated onto BaseDirectory, so the data folder is created inside the test output
        /// folder.
        /// </summary>
        protected static readonly string DataFile = AppDomain.CurrentDomain.BaseDirectory + "data/PortalDataSet.xml";

        protected DataTest()
        {
            // CreateDirectory does nothing when the folder already exists, and File.Delete does
            // not throw on a missing file, so the constructor works on the first test and on every
            // later one.
            Directory.CreateDirectory(Path.GetDirectoryName(DataFile));
            // xUnit constructs the class once per test, so removing the file here is what gives
            // every test a new site.
            File.Delete(DataFile);
        }

        /// <summary>
        /// Stores an evaluation end date with the checksum the data store expects for it
        /// </summary>
        protected static void SetEvaluationExpiration(DateTime endDate)
        {
            // The checksum is the MD5 of the date's default string form followed by the CPU id, as
            // uppercase hex with the dashes removed. The date is formatted with ToString() both
            // here and in the stored value, so the stored text matches what was hashed.
            byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(endDate.ToString() + DataSetHelper.GetCPUId()));
            GeneralSettingsDAO.Update("EvaluationExpiration", endDate.ToString());
            GeneralSettingsDAO.Update("EvaluationExpirationCheckSum", BitConverter.ToString(hash).Replace("-", ""));
        }
    }

    /// <summary>
    /// Tests of how the data file is created, read again after outside changes, and rewritten after
    /// a failed read.
    /// </summary>
    public class DataStoreTests : DataTest
    {
        [Fact]
        public void FirstReadOfANewSiteCreatesTheEvaluationDefaultsAndCanWriteStoresThem()
        {
            // Reading a new site yields an evaluation end thirty days ahead. The range allows one
            // minute for the time between making the defaults and this check.
            DateTime endDate = DateTime.Parse(GeneralSettingsDAO.Select("EvaluationExpiration"));
            Assert.InRange(endDate, DateTime.Now.AddDays(30).AddMinutes(-1), DateTime.Now.AddDays(30));
            Assert.True(DataSetHelper.CheckFileIntegrity());
            string installationId = GeneralSettingsDAO.Select("InstallationId");
            Guid.Parse(installationId);
            // After these reads the defaults exist only in memory; no file is written until
            // CanWrite is called.
            Assert.False(File.Exists(DataFile));

            Assert.True(DataSetHelper.CanWrite());

            // The installation id seen on the first read is the one saved, so the write does not
            // regenerate the defaults.
            Assert.Contains(installationId, File.ReadAllText(DataFile));
        }

        [Fact]
        public void AFileChangedOnDiskIsReadAgain()
        {
            // Update creates the data file, which the next line then edits behind the store's
            // back.
            GeneralSettingsDAO.Update("PortalName", "First name");
            File.WriteAllText(DataFile, File.ReadAllText(DataFile).Replace("First name", "Second name"));
            // Moving the write time five seconds ahead makes the edit visible even when it lands
            // within the same timestamp tick as the last save.
            File.SetLastWriteTime(DataFile, DateTime.Now.AddSeconds(5));

            Assert.Equal("Second name", GeneralSettingsDAO.Select("PortalName"));
        }

        [Fact]
        public void AFileThatCannotBeReadIsReleasedSoTheNextSaveCanReplaceIt()
        {
            // A good copy of the data is taken before the file is spoiled, so it can be saved back
            // later.
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            // An unclosed root element is not valid XML, so the next read fails.
            File.WriteAllText(DataFile, "<PortalWebAppDataSet");
            File.SetLastWriteTime(DataFile, DateTime.Now.AddSeconds(5));
            // The failed read must surface as InvalidOperationException rather than be swallowed.
            Assert.Throws<InvalidOperationException>(() => DataSetHelper.GetData());

            // This save replaces the broken file; the test name states that the failed read must
            // have released the file for this to work.
            DataSetHelper.SaveData(ds);

            // Counting settings after a fresh read shows that the saved copy, not the broken text,
            // is now on disk.
            Assert.Equal(ds.GeneralSettings.Count, DataSetHelper.GetData().GeneralSettings.Count);
        }
    }

    public class ActivationTests : DataTest
    {
        /// <summary>
        /// Gives each of the five step-one settings a value, so the summary has nothing left to
        /// report for step 1.
        /// </summary>
        private static void FillGeneralSettings()
        {
            foreach (string setting in new[] { "PortalName", "LegalNotice", "ActiveDirectory", "AdminUsername", "AdminPassword" })
            {
                GeneralSettingsDAO.Update(setting, "x");
            }
        }

        [Fact]
        public void SummaryListsEachMissingSettingWithItsStep()
        {
            // A new site has none of the five step-one settings. The summary lists them in this
            // order, each tied to wizard step 1.
            Assert.Equal(new[] { "Portal Name is required", "Legal Notice is required", "Active Directory is required", "Admin Username is required", "Admin Password is required" },
                ActivationDAO.Summary().Select(m => m.Message));
            Assert.All(ActivationDAO.Summary(), m => Assert.Equal(1, m.StepId));

            FillGeneralSettings();
            Assert.True(ActivationDAO.IsValid());

            // Choosing support as a link makes the support URL required; the missing URL is
            // reported alone.
            GeneralSettingsDAO.Update("SupportAsLink", "True");
            GeneralSettingsDAO.Update("SupportUrl", "");
            Assert.Equal(new[] { "Support Request URL was not filled out." }, ActivationDAO.Summary().Select(m => m.Message));

            // A MAILTO URL, matched here in upper case, replaces the URL requirement with the mail
            // server and sender address, both reported on step 2.
            GeneralSettingsDAO.Update("SupportUrl", "MAILTO:support@example.test");
            Assert.Equal(new[] { "Support SMTP Server Address was not filled out.", "Support Sender's Email Address was not filled out." },
                ActivationDAO.Summary().Select(m => m.Message));
            Assert.All(ActivationDAO.Summary(), m => Assert.Equal(2, m.StepId));

            // An ordinary web URL needs neither of those, so the site is valid again.
            GeneralSettingsDAO.Update("SupportUrl", "http://help.example.test/");
            Assert.True(ActivationDAO.IsValid());
        }

        [Fact]
        public void ThePortalIsActiveOnlyWhileActivatedWithinTheEvaluation()
        {
            // A new site is not activated.
            Assert.False(ActivationDAO.IsActive());

            ActivationDAO.Activate();
            Assert.True(ActivationDAO.IsActive());

            // An end date in the past expires the evaluation and overrides activation.
            SetEvaluationExpiration(DateTime.Today.AddDays(-1));
            Assert.True(ActivationDAO.IsEvaluationExpired());
            Assert.False(ActivationDAO.IsActive());

            // Moving the end date forward, with a matching checksum, makes the still-activated
            // portal active again.
            SetEvaluationExpiration(DateTime.Today.AddDays(3));
            Assert.True(ActivationDAO.IsActive());

            ActivationDAO.Deactivate();
            Assert.False(ActivationDAO.IsActive());
        }

        [Fact]
        public void AnEvaluationDateChangedInTheFileCountsAsExpired()
        {
            ActivationDAO.Activate();
            // Update writes the date without its checksum, as a hand edit of the file would.
            GeneralSettingsDAO.Update("EvaluationExpiration", DateTime.Today.AddYears(5).ToString());

            // The stored checksum no longer matches, so the integrity check fails and the
            // evaluation counts as over even though the date lies years ahead.
            Assert.False(DataSetHelper.CheckFileIntegrity());
            Assert.True(ActivationDAO.IsEvaluationExpired());
            Assert.False(ActivationDAO.IsActive());
        }

        [Fact]
        public void AStoredLicenceKeyThatDoesNotValidateKeepsThePortalInactive()
        {
            ActivationDAO.Activate();
            // The key has the usual dashed form but does not yield a licence, and a stored key
            // that fails this way keeps the portal inactive even after Activate.
            GeneralSettingsDAO.Update("LicenseKey", "AAAA-BBBB-CCCC");

            Assert.Null(ActivationDAO.GetEncryptedLicense("AAAA-BBBB-CCCC"));
            Assert.False(ActivationDAO.IsActive());
        }

        [Fact]
        public void IsKeyValidChecksTheVersionAndTheLicenceDate()
        {
            string message;
            string version = typeof(ActivationDAO).Assembly.GetName().Version.ToString(2);

            Assert.True(ActivationDAO.IsKeyValid(LicenseInfo.Parse("V=" + version + ";N=Ann;C=Acme;E=ann@example.test"), out message));
            // A D field of today still passes, so the end day itself counts as valid.
            Assert.True(ActivationDAO.IsKeyValid(LicenseInfo.Parse("V=" + version + ";D=" + DateTime.Today.ToString("yyyy-MM-dd") + ";N=Ann;C=Acme;E=a@b"), out message));

            // A version field that differs from the assembly's fails with this message.
            Assert.False(ActivationDAO.IsKeyValid(LicenseInfo.Parse("V=9.9;N=Ann;C=Acme;E=ann@example.test"), out message));
            Assert.Equal("License does not support this version", message);

            // A date in the past fails with the expiry message.
            Assert.False(ActivationDAO.IsKeyValid(LicenseInfo.Parse("V=" + version + ";D=2001-01-01;N=Ann;C=Acme;E=a@b"), out message));
            Assert.Equal("License has expired", message);
        }

        [Fact]
        public void LicenseInfoParseReadsEveryFieldAndNeedsVersionNameCompanyAndEmail()
        {
            LicenseInfo info = LicenseInfo.Parse("V=1.0;D=2030-01-31;N=Ann Lee;C=Acme;E=ann@example.test");
            // ToString writes the fields back in the order V, D, N, C, E, so a full key
            // round-trips unchanged.
            Assert.Equal("V=1.0;D=2030-01-31;N=Ann Lee;C=Acme;E=ann@example.test", info.ToString());

            // Without E the key is rejected. D may be left out, as the earlier keys show.
            Assert.Throws<ArgumentException>(() => LicenseInfo.Parse("V=1.0;N=Ann Lee;C=Acme"));
        }
    }

    public class UserAccessTests : DataTest
    {
        /// <summary>
        /// Adds a host through the DAO and looks it up by label to get its id, so labels must be
        /// unique within a test.
        /// </summary>
        private int AddHost(string label, string external, string internalAddress, bool global)
        {
            HostDAO.Insert(external, internalAddress, label, "images/workstation.gif", "Workstation", global);
            return HostDAO.Select().Single(h => h.Label == label).HostId;
        }

        [Fact]
        public void IsInternalMatchesTheTrimmedPrefixesOfInternalAddresses()
        {
            // Prefixes are split on commas and trimmed. The empty entry between the doubled commas
            // must not match every address, as the last assertion checks.
            GeneralSettingsDAO.Update("InternalAddresses", "192.168., 10. ,,127.0.0.1");

            Assert.True(UserAccessDAO.IsInternal("192.168.4.2"));
            Assert.True(UserAccessDAO.IsInternal("10.0.0.7"));
            Assert.True(UserAccessDAO.IsInternal("127.0.0.1"));
            Assert.False(UserAccessDAO.IsInternal("172.16.0.1"));
        }

        [Fact]
        public void SelectByUsernameGivesTheGlobalAndTheGrantedHostsOnceWithTheAddressForTheSource()
        {
            GeneralSettingsDAO.Update("InternalAddresses", "10.");
            UserDAO.Insert("alice", "");
            UserDAO.Insert("bob", "");
            int shared = AddHost("Shared", "203.0.113.7", "10.0.0.7", true);
            int alices = AddHost("Alice PC", "203.0.113.5:3390", "10.0.0.5", false);
            AddHost("Bob PC", "203.0.113.6", "10.0.0.6", false);
            UserAccessDAO.Insert("alice", alices);
            // Alice is also granted the global host explicitly, to check that it is still listed
            // only once.
            UserAccessDAO.Insert("alice", shared);

            var outside = UserAccessDAO.SelectByUsername("alice", "198.51.100.1");
            // Global hosts come first, then granted ones, each listed once.
            Assert.Equal(new[] { "Shared", "Alice PC" }, outside.Select(h => h.Label));
            // From a source outside the internal prefixes the external address is used, with its
            // own port when one is given and 3389 otherwise.
            Assert.Equal(new[] { "203.0.113.7:3389", "203.0.113.5:3390" }, outside.Select(h => h.ConnectAddress + ":" + h.ConnectPort));

            // The username matches regardless of case. From an internal source the internal
            // address is used, and the port given on the external address does not carry over, so
            // 3389 applies.
            var inside = UserAccessDAO.SelectByUsername("ALICE", "10.1.1.1");
            Assert.Equal(new[] { "10.0.0.7:3389", "10.0.0.5:3389" }, inside.Select(h => h.ConnectAddress + ":" + h.ConnectPort));

            // Bob has no grants, so he sees only the global host.
            Assert.Equal(new[] { "Shared" }, UserAccessDAO.SelectByUsername("bob", "10.1.1.1").Select(h => h.Label));
        }

        [Fact]
        public void GrantsAreListedCountedAndRevokedAndGoWithTheirHost()
        {
            UserDAO.Insert("alice", "");
            UserDAO.Insert("bob", "");
            int first = AddHost("First", "203.0.113.5", "", false);
            int second = AddHost("Second", "203.0.113.6", "", false);
            UserAccessDAO.Insert("alice", first);
            // The duplicate grant is stored only once, as the listing below shows.
            UserAccessDAO.Insert("alice", first);
            UserAccessDAO.Insert("alice", second);
            UserAccessDAO.Insert("bob", second);

            Assert.Equal(new[] { "alice First", "alice Second", "bob Second" }, UserAccessDAO.Select().Select(a => a.User + " " + a.Label));
            // Host counts are the number of distinct hosts per user.
            Assert.Equal(new[] { "alice 2", "bob 1" }, UserDAO.SelectWithHostCount().Select(u => u.Username + " " + u.HostCount));

            UserAccessDAO.Delete("alice", first);
            Assert.Equal(new[] { "alice Second", "bob Second" }, UserAccessDAO.Select().Select(a => a.User + " " + a.Label));

            // Deleting a host removes its grants too; the users remain, with counts of zero.
            HostDAO.Delete(second);
            Assert.Empty(UserAccessDAO.Select());
            Assert.Equal(new[] { "alice 0", "bob 0" }, UserDAO.SelectWithHostCount().Select(u => u.Username + " " + u.HostCount));
        }
    }
}

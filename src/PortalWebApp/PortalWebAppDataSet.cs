/*
 * Provides static data-access helpers over a PortalWebAppDataSet for the Users and GeneralSettings
 * tables. Every public method gets the dataset from DataSetHelper.GetData, finds rows with a LINQ
 * query, and, when it writes, changes those rows and passes the dataset back to
 * DataSetHelper.SaveData. User names match case-insensitively under the current culture. Setting
 * names match exactly, and a setting with no row falls back to an appSettings entry.
 * UserWithHostCount carries a user name with a count of that user's related rows for display.
 */
using System;
using System.Linq;
using System.Data;

namespace PortalWebApp
{
    public static class UserDAO
    {
        /// <summary>
        /// Returns a deferred query, so rows are read and sorted by UserName only when the caller
        /// enumerates it.
        /// </summary>
        public static EnumerableRowCollection<PortalWebAppDataSet.UsersRow> Select()
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            var q = from t in ds.Users
                    orderby t.UserName
                    select t;

            return q;
        }

        public static PortalWebAppDataSet.UsersRow Select(String username)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            var q = from t in ds.Users
                    where t.UserName.Equals(username, StringComparison.CurrentCultureIgnoreCase)
                    select t;

            // SingleOrDefault returns null when no user matches and throws
            // InvalidOperationException when two names differ only in case.
            return q.SingleOrDefault<PortalWebAppDataSet.UsersRow>();
        }

        /// <summary>
        /// The row is removed from a freshly loaded dataset, so the caller must pass a row that
        /// belongs to that same table instance.
        /// </summary>
        public static void Delete(PortalWebAppDataSet.UsersRow row)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            ds.Users.RemoveUsersRow(row);

            DataSetHelper.SaveData(ds);
        }

        public static void Delete(String username)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            PortalWebAppDataSet.UsersDataTable table = ds.Users;

            var q = from t in table
                    where t.UserName.Equals(username, StringComparison.CurrentCultureIgnoreCase)
                    select t;

            // The lookup uses the same case-insensitive match as Select(String), so "Alice" and
            // "alice" name the same row.
            PortalWebAppDataSet.UsersRow row = q.SingleOrDefault<PortalWebAppDataSet.UsersRow>();

            ds.Users.RemoveUsersRow(row);

            DataSetHelper.SaveData(ds);
        }

        public static void Update(String username, String logoimage)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            PortalWebAppDataSet.UsersDataTable table = ds.Users;

            var q = from t in table
                    where t.UserName.Equals(username, StringComparison.CurrentCultureIgnoreCase)
                    select t;
            PortalWebAppDataSet.UsersRow row = q.SingleOrDefault<PortalWebAppDataSet.UsersRow>();

            row.LogoImage = logoimage;

            // AcceptChanges runs before SaveData, so the edited row is in the Unchanged state when
            // the dataset is handed to the helper.
            ds.Users.AcceptChanges();

            DataSetHelper.SaveData(ds);
        }

        /// <summary>
        /// Acts as an upsert: adds a new row when no user matches, otherwise replaces that user's
        /// logo.
        /// </summary>
        public static void Insert(String username, String logoimage)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            PortalWebAppDataSet.UsersDataTable table = ds.Users;

            var q = from t in table
                    where t.UserName.Equals(username, StringComparison.CurrentCultureIgnoreCase)
                    select t;

            // Count() enumerates the query, and zero matches means the name is new.
            if (q == null || q.Count() == 0)
            {
                PortalWebAppDataSet.UsersRow row = ds.Users.NewUsersRow();

                row.UserName = username;
                row.LogoImage = logoimage;
                ds.Users.AddUsersRow(row);

                DataSetHelper.SaveData(ds);
            }
            else
            {
                // Update loads its own copy of the dataset, so the copy loaded here is discarded
                // without being saved.
                Update(username, logoimage);
            }
        }

        public static EnumerableRowCollection<UserWithHostCount> SelectWithHostCount()
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();

            var q = from u in ds.Users
                    select new UserWithHostCount(u.UserName, u.GetChildRows("FK_Users_UserAccess").Count());

            return q;
        }
    }

    /// <summary>
    /// A mutable value type, so copies taken from the query are independent and setting a property
    /// changes only that copy.
    /// </summary>
    public struct UserWithHostCount
    {
        private String _username;
        private int _hostCount;

        public UserWithHostCount(String username, int count)
        {
            _username = username;
            _hostCount = count;
        }

        public String Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public int HostCount
        {
            get { return _hostCount; }
            set { _hostCount = value; }
        }
    }

    public static class GeneralSettingsDAO
    {
        /// <summary>
        /// Setting names are compared with ==, which is case-sensitive, unlike the user name
        /// lookups above.
        /// </summary>
        public static String Select(String setting)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            PortalWebAppDataSet.GeneralSettingsDataTable table = ds.GeneralSettings;

            var q = from t in table
                    where t.SettingName == setting
                    select t;
            PortalWebAppDataSet.GeneralSettingsRow row = q.SingleOrDefault<PortalWebAppDataSet.GeneralSettingsRow>();

            if (row != null)
            {
                return row.SettingValue;
            }
            else
            {
                // With no stored row the value comes from web.config appSettings under the setting
                // name prefixed with "Default", e.g. "AdminUsername" reads "DefaultAdminUsername".
                // AppSettings.Get returns null when that key is also missing.
                return System.Configuration.ConfigurationManager.AppSettings.Get("Default" + setting);
            }
        }

        /// <summary>
        /// Every key and value in the Hashtable is cast to String, so a non-string entry throws
        /// InvalidCastException. All of the changes are saved together once, after the loop.
        /// </summary>
        public static void Update(System.Collections.Hashtable values)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            PortalWebAppDataSet.GeneralSettingsDataTable table = ds.GeneralSettings;

            foreach (String setting in values.Keys)
            {
                var q = from t in table
                        where t.SettingName == setting
                        select t;
                PortalWebAppDataSet.GeneralSettingsRow row = q.SingleOrDefault<PortalWebAppDataSet.GeneralSettingsRow>();

                if (row != null)
                {
                    row.SettingValue = (String)values[setting];

                    ds.Hosts.AcceptChanges();
                }
                else
                {
                    // A setting with no row is created here, so a later Select reads the stored
                    // value instead of the appSettings fallback.
                    row = table.NewGeneralSettingsRow();

                    row.SettingName = setting;
                    row.SettingValue = (String)values[setting];

                    table.AddGeneralSettingsRow(row);
                }
            }
            DataSetHelper.SaveData(ds);
        }

        /// <summary>
        /// Works the same way as the Hashtable overload, but for a single setting, and loads and
        /// saves the dataset once.
        /// </summary>
        public static void Update(String setting, String value)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            PortalWebAppDataSet.GeneralSettingsDataTable table = ds.GeneralSettings;

            var q = from t in table
                    where t.SettingName == setting
                    select t;
            PortalWebAppDataSet.GeneralSettingsRow row = q.SingleOrDefault<PortalWebAppDataSet.GeneralSettingsRow>();

            if (row != null)
            {
                row.SettingValue = value;

                ds.Hosts.AcceptChanges();
            }
            else
            {
                row = table.NewGeneralSettingsRow();

                row.SettingName = setting;
                row.SettingValue = value;

                table.AddGeneralSettingsRow(row);
            }
            DataSetHelper.SaveData(ds);
        }

        // overloaded method for batch changes; no need to get data any more than I have to
        public static void Update(PortalWebAppDataSet ds, String setting, String value)
        {
            // Uses the caller's dataset so that several settings can be edited without reloading
            // it. SaveData still runs on every call.
            PortalWebAppDataSet.GeneralSettingsDataTable table = ds.GeneralSettings;

            var q = from t in table
                    where t.SettingName == setting
                    select t;
            PortalWebAppDataSet.GeneralSettingsRow row = q.SingleOrDefault<PortalWebAppDataSet.GeneralSettingsRow>();

            if (row != null)
            {
                row.SettingValue = value;

                ds.Hosts.AcceptChanges();
            }
            else
            {
                row = table.NewGeneralSettingsRow();

                row.SettingName = setting;
                row.SettingValue = value;

                table.AddGeneralSettingsRow(row);
            }
            DataSetHelper.SaveData(ds);
        }

    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace PortalWebApp
{
    /// <summary>
    /// Data Access Object for the hosts granted to users
    /// </summary>
    public static class UserAccessDAO
    {
        /// <summary>
        /// Checks if an address is internal
        /// </summary>
        /// <param name="address">Source IP address</param>
        /// <returns>True if the address starts with one of the InternalAddresses setting's entries</returns>
        public static bool IsInternal(string address)
        {
            // Entries are trimmed and blank ones dropped, so "192.168.,10., " gives the two
            // prefixes "192.168." and "10."; an empty setting gives none, and then no address is
            // internal.
            var prefixes = from p in GeneralSettingsDAO.Select("InternalAddresses").Split(',')
                           where p.Trim().Length > 0
                           select p.Trim();
            return prefixes.Any(p => address.StartsWith(p));
        }

        /// <summary>
        /// Selects the hosts a user may reach: every global host and every host granted to the user
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="sourceAddress">Source IP address of the user (chooses the internal or external host address)</param>
        /// <returns>Hosts in HostDAO.Select's order</returns>
        public static List<UserAccessDetailed> SelectByUsername(string username, string sourceAddress)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            bool isInternal = IsInternal(sourceAddress);
            var granted = from a in ds.UserAccess
                          where a.UserName.Equals(username, StringComparison.CurrentCultureIgnoreCase)
                          select a.HostId;
            // Materialised once, so Contains below does not rerun the UserAccess query for every
            // host.
            var grantedIds = granted.ToList();
            var result = from h in HostDAO.Select()
                         where h.Global || grantedIds.Contains(h.HostId)
                         select new UserAccessDetailed(username, h.HostId, h.Label, h.ExternalAddress, h.InternalAddress, h.Icon, h.Type, isInternal);
            return result.ToList();
        }

        /// <summary>
        /// Selects every granted user and host pair
        /// </summary>
        /// <returns>User access ordered by user and host label</returns>
        public static List<UserAccessDetailed> Select()
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            // An inner join: an access row whose host no longer exists is left out.
            var result = from a in ds.UserAccess
                         join h in ds.Hosts on a.HostId equals h.HostId
                         orderby a.UserName, h.Label
                         select new UserAccessDetailed(a.UserName, h.HostId, h.Label, h.ExternalAddress, h.InternalAddress, h.Icon, h.Type);
            return result.ToList();
        }

        /// <summary>
        /// Grants a host to a user (a pair already granted is not added twice)
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="hostId">Host ID in the HOST table</param>
        public static void Insert(string username, int hostId)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            var result = from a in ds.UserAccess
                         where a.UserName.Equals(username, StringComparison.CurrentCultureIgnoreCase) && a.HostId == hostId
                         select a;
            // The name comparison ignores case, so granting "Alice" a host "alice" already has
            // adds nothing.
            if (result.Count() == 0)
            {
                ds.UserAccess.AddUserAccessRow(hostId, username);
                // Saved only when a row was added.
                DataSetHelper.SaveData(ds);
            }
        }

        /// <summary>
        /// Revokes a host from a user
        /// </summary>
        /// <param name="user">Username</param>
        /// <param name="hostId">Host ID in the HOST table</param>
        public static void Delete(string user, int hostId)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            var result = from a in ds.UserAccess
                         where a.UserName.Equals(user, StringComparison.CurrentCultureIgnoreCase) && a.HostId == hostId
                         select a;
            // Copied to a list first, so the query is not enumerating the table while rows are
            // removed from it; every matching row goes, whatever its case.
            foreach (PortalWebAppDataSet.UserAccessRow row in result.ToList())
            {
                ds.UserAccess.RemoveUserAccessRow(row);
            }
            DataSetHelper.SaveData(ds);
        }
    }
}

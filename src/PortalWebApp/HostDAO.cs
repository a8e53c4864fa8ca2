/*
 * Reads and writes host records in the Hosts table of the dataset returned by
 * DataSetHelper.GetData. Each changing method gets that dataset, edits the Hosts table, then hands
 * the whole dataset to DataSetHelper.SaveData.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data;


namespace PortalWebApp
{
    public static class HostDAO
    {
        public static EnumerableRowCollection<PortalWebAppDataSet.HostsRow> Select()
        {
            var ds = DataSetHelper.GetData();
            // Global is a bool, so descending puts global hosts first; ties sort by
            // InternalAddress ascending. The query is deferred and runs when the caller enumerates
            // it.
            var dt = from t in ds.Hosts orderby t.Global descending, t.InternalAddress select t;
            return dt;
        }

        public static void Delete(PortalWebAppDataSet.HostsRow row)
        {
            var ds = DataSetHelper.GetData();
            // The row must belong to the Hosts table of the dataset GetData returns.
            ds.Hosts.RemoveHostsRow(row);
            DataSetHelper.SaveData(ds);
        }


        public static void Delete(int hostId)
        {
            var ds = DataSetHelper.GetData();
            var dt = ds.Hosts;
            var query = from t in dt where t.HostId == hostId select t;
            // SingleOrDefault throws if several rows share the id and gives null when none match.
            var host = query.SingleOrDefault();
            ds.Hosts.RemoveHostsRow(host);
            DataSetHelper.SaveData(ds);
        }

        public static void Update(int hostId, string externalAddress, string internalAddress, string label, bool global)
        {
            var ds = DataSetHelper.GetData();
            var dt = ds.Hosts;
            var query = from t in dt where t.HostId == hostId select t;
            var host = query.SingleOrDefault();
            host.ExternalAddress = externalAddress;
            host.InternalAddress = internalAddress;
            host.Label = label;
            host.Global = global;
            // AcceptChanges marks the edited values as the row's unchanged state before saving.
            ds.Hosts.AcceptChanges();
            DataSetHelper.SaveData(ds);
        }

        public static void Insert(string externalAddress, string internalAddress, string label, string icon, string type, bool global)
        {
            var ds = DataSetHelper.GetData();
            // NewHostsRow gives a row with the table's schema that is detached until AddHostsRow
            // attaches it; HostId is not set here.
            var host = ds.Hosts.NewHostsRow();
            host.ExternalAddress = externalAddress;
            host.InternalAddress = internalAddress;
            host.Label = label;
            host.Icon = icon;
            host.Type = type;
            host.Global = global;
            ds.Hosts.AddHostsRow(host);
            DataSetHelper.SaveData(ds);
        }


    }
}

using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;

namespace PortalWebApp
{
    /// <summary>
    /// Data Access Object for Link operations
    /// </summary>
    public static class LinkDAO
    {
        /// <summary>
        /// Selects all links ordered by Label
        /// </summary>
        /// <returns>Links ordered by label</returns>
        public static EnumerableRowCollection<PortalWebAppDataSet.LinksRow> Select()
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            // Deferred query, evaluated against the cached dataset when enumerated.
            var result = from link in ds.Links
                         orderby link.Label
                         select link;
            return result;
        }

        /// <summary>
        /// Deletes the specified link
        /// </summary>
        public static void Delete(PortalWebAppDataSet.LinksRow row)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            ds.Links.RemoveLinksRow(row);
            DataSetHelper.SaveData(ds);
        }

        /// <summary>
        /// Deletes the specified link
        /// </summary>
        public static void Delete(int linkId)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            var result = from lk in ds.Links
                         where lk.LinkId == linkId
                         select lk;
            // LinkId is unique, so SingleOrDefault finds at most one row.
            PortalWebAppDataSet.LinksRow row = result.SingleOrDefault();
            // Links has no foreign keys, so this deletion touches no other table.
            ds.Links.RemoveLinksRow(row);
            DataSetHelper.SaveData(ds);
        }

        /// <summary>
        /// Updates the link's information 
        /// </summary>
        public static void Update(int linkId, string label, string longlabel, string url)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            var result = from lk in ds.Links
                         where lk.LinkId == linkId
                         select lk;
            PortalWebAppDataSet.LinksRow row = result.SingleOrDefault();
            row.Label = label;
            row.LongLabel = longlabel;
            row.Url = url;
            // Commits row state before the XML save.
            ds.Links.AcceptChanges();
            DataSetHelper.SaveData(ds);
        }

        /// <summary>
        /// Inserts a new link
        /// </summary>
        /// <param name="label">Link label</param>
        /// <param name="longlabel">Link longlabel</param>
        /// <param name="url">Link url</param>
        public static void Insert(string label, string longlabel, string url)
        {
            PortalWebAppDataSet ds = DataSetHelper.GetData();
            // LinkId is auto-incremented from 1. Label is limited to 128 characters and Url and
            // LongLabel to 512; assigning a longer value throws.
            PortalWebAppDataSet.LinksRow row = ds.Links.NewLinksRow();
            row.Label = label;
            row.LongLabel = longlabel;
            row.Url = url;
            ds.Links.AddLinksRow(row);
            DataSetHelper.SaveData(ds);
        }
    }
}

/*
 * Lists and deletes .gif logo files in the "data" folder under the application base directory. A
 * file is deleted only when no user's LogoImage and not the LogoImage general setting name it,
 * matched case-insensitively.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.IO;


namespace PortalWebApp
{
    public static class LogoImageHelper
    {
        /// <summary>
        /// Built once; "data" is joined to BaseDirectory with no added separator.
        /// </summary>
        static string DirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "data";

        public static FileInfo[] Select()
        {
            DirectoryInfo di = new DirectoryInfo(DirectoryPath);
            return di.GetFiles("*.gif");
        }

        public static void Delete(string name)
        {
            var ds = DataSetHelper.GetData();
            var users = from t in ds.Users where t.LogoImage.Equals(name, StringComparison.CurrentCultureIgnoreCase) select t;
            var defaultLogoImage = GeneralSettingsDAO.Select("LogoImage");
            if (users.Count() == 0 && !defaultLogoImage.Equals(name, StringComparison.CurrentCultureIgnoreCase))
            {
                string fullPath = DirectoryPath + "/" + name;
                // A missing file is skipped without error.
                if (File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }
            }
        }
    }
}

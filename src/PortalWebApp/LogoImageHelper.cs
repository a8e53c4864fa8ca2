using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using PortalWebApp;
using System.IO;


namespace PortalWebApp
{
    public static class LogoImageHelper
    {
        static string DirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "data";

        public static FileInfo[] Select()
        {
            DirectoryInfo di = new DirectoryInfo(DirectoryPath);
            return di.GetFiles("*.gif");
        }

        public static void Delete(string name)
        {
            var dt = DataSetHelper.GetData();
            var rowCount = from t in dt.Users where t.LogoImage.Equals(name, StringComparison.CurrentCultureIgnoreCase) select t;
            var ds = GeneralSettingsDAO.Select("LogoImage");
            if (rowCount.Count() == 0 && !ds.Equals(name, StringComparison.CurrentCultureIgnoreCase))
            {
                string fullPath = DirectoryPath + "/" + name;
                if (File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }
            }
        }
    }
}

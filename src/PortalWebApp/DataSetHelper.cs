using System;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Management;

namespace PortalWebApp
{
    /// <summary>
    /// Helper class for data operations
    /// </summary>
    public static class DataSetHelper
    {
        /// <summary>
        /// Portal Web App Dataset (file-based memory storage)
        /// </summary>
        private static PortalWebAppDataSet CachedDataSet { get; set; }

        /// <summary>
        /// Portal Web App Dataset last modification time
        /// </summary>
        private static DateTime CachedDataSetDependency { get; set; }

        /// <summary>
        /// Directory of files
        /// </summary>
        private static string DirectoryPath = String.Format("{0}data", AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>
        /// File containing the dataset
        /// </summary>
        private static string FilePath = String.Format("{0}/PortalDataSet.xml", DirectoryPath);

        /// <summary>
        /// Lock for thread-safe operations
        /// </summary>
        static Object threadLock = new Object();

        /// <summary>
        /// Checks if the data file can be written to
        /// </summary>
        /// <returns>True if successful</returns>
        public static bool CanWrite()
        {
            // If the file is missing, this tries to create it by saving the current data. Save
            // errors are ignored, and the result depends only on whether the file now exists and
            // is writable.
            FileInfo fiDataFile = new FileInfo(FilePath);
            DirectoryInfo fiDataDirectory = new DirectoryInfo(DirectoryPath);

            if (fiDataFile.Exists)
            {
                return !fiDataFile.IsReadOnly;
            }
            else
            {
                try
                {
                    PortalWebAppDataSet ds = GetData();
                    SaveData(ds);
                }
                catch
                {

                }
                // FileInfo keeps the state it read at construction, so Refresh is needed to see a
                // file written by SaveData.
                fiDataFile.Refresh();
                if (fiDataFile.Exists)
                    return !fiDataFile.IsReadOnly;
                else
                    return fiDataFile.Exists;
            }
        }

        /// <summary>
        /// Get the dataset
        /// </summary>
        /// <returns>Portal Web App DataSet</returns>
        private static PortalWebAppDataSet GetDataSet()
        {
            // The cache is reloaded whenever the file's last write time differs from the one
            // recorded. A missing file reports the same fixed time on every call, so defaults
            // built on first run are reused until the first save.
            FileInfo fiDataFile = new FileInfo(FilePath);

            if (CachedDataSet == null)
            {
                CachedDataSet = ReadFromFile();
                CachedDataSetDependency = fiDataFile.LastWriteTime;
            }
            else
            {
                if (!fiDataFile.LastWriteTime.Equals(CachedDataSetDependency))
                {
                    CachedDataSet = ReadFromFile();
                    CachedDataSetDependency = fiDataFile.LastWriteTime;
                }
            }

            return CachedDataSet;
        }

        /// <summary>
        /// Reads dataset from file
        /// </summary>
        /// <returns>Portal Web App DataSet</returns>
        private static PortalWebAppDataSet ReadFromFile()
        {
            lock (threadLock)
            {
                // Created before the try so the FileNotFoundException branch can fill defaults
                // into an empty set. Other read errors, such as malformed XML, propagate.
                PortalWebAppDataSet ds = new PortalWebAppDataSet();
                try
                {
                    XmlSerializer s = new XmlSerializer(typeof(PortalWebAppDataSet));
                    using (TextReader r = new StreamReader(FilePath))
                    {
                        ds = (PortalWebAppDataSet)s.Deserialize(r);
                    }
                }
                catch (FileNotFoundException)
                {
                    //default values
                    DateTime EndDate = DateTime.Now.AddDays(30);
                    // First run: the evaluation ends 30 days from now and a new InstallationId is
                    // generated.
                    var GeneralSettings = ds.GeneralSettings;
                    PortalWebAppDataSet.GeneralSettingsRow row = GeneralSettings.NewGeneralSettingsRow();
                    row.SettingName = "EvaluationExpiration";
                    row.SettingValue = EndDate.ToString();
                    GeneralSettings.AddGeneralSettingsRow(row);
                    row = GeneralSettings.NewGeneralSettingsRow();
                    row.SettingName = "EvaluationExpirationCheckSum";
                    // The checksum input is the date string followed by the CPU id.
                    // CheckFileIntegrity must build it the same way, so copying the file to
                    // another machine fails the check.
                    row.SettingValue = GetMD5Hashcode(String.Format("{0}{1}", EndDate.ToString(), GetCPUId()));
                    GeneralSettings.AddGeneralSettingsRow(row);
                    row = GeneralSettings.NewGeneralSettingsRow();
                    row.SettingName = "InstallationId";
                    row.SettingValue = Guid.NewGuid().ToString();
                    GeneralSettings.AddGeneralSettingsRow(row);
                }
                return ds;
            }
        }

        /// <summary>
        /// Access to the dataset data
        /// </summary>
        /// <returns>Portal Web App DataSet</returns>
        public static PortalWebAppDataSet GetData()
        {
            return GetDataSet();
        }

        /// <summary>
        /// Stores the dataset to file
        /// </summary>
        /// <param name="ds">Portal Web App DataSet</param>
        public static void SaveData(PortalWebAppDataSet ds)
        {
            // Shares the lock with ReadFromFile so a save and a reload in this process do not
            // interleave. StreamWriter replaces the whole file.
            lock (threadLock)
            {
                try
                {
                    XmlSerializer x = new XmlSerializer(typeof(PortalWebAppDataSet));
                    using (TextWriter w = new StreamWriter(FilePath))
                    {
                        x.Serialize(w, ds);
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Checks if the data file has changed
        /// </summary>
        /// <returns>True if file integrity check successful</returns>
        public static bool CheckFileIntegrity()
        {
            try
            {
                // Any exception, including a missing checksum setting or a WMI failure, counts as
                // a failed check.
                string previous = GeneralSettingsDAO.Select("EvaluationExpirationCheckSum");
                string current = GetMD5Hashcode(String.Format("{0}{1}", GeneralSettingsDAO.Select("EvaluationExpiration"), GetCPUId()));

                return previous.Equals(current);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns an MD5 hashcode from a string input
        /// </summary>
        /// <param name="data">String data to hash</param>
        /// <returns>MD5 hashcode</returns>
        private static string GetMD5Hashcode(string data)
        {
            // Empty input also throws, so a missing date and CPU id can never produce a valid
            // checksum.
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException("data");
            }

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            // Encoding.Default is the system code page, so stored checksums match only under the
            // same code page.
            byte[] rgbInput = Encoding.Default.GetBytes(data);
            byte[] rgbOutput = md5.ComputeHash(rgbInput);

            //Convert to hex string
            StringBuilder sb = new StringBuilder(32);
            foreach (byte b in rgbOutput)
            {
                // Uppercase hex, two characters per byte: 32 characters for the 16-byte MD5 hash.
                sb.Append(b.ToString("x2").ToUpperInvariant());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Get the CPU id
        /// </summary>
        /// <returns>Processor id of the first processor</returns>
        public static string GetCPUId()
        {
            string cpuId = string.Empty;
            var mc = new ManagementClass("Win32_Processor");
            var moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Only the first processor's id is kept. A null ProcessorId throws here, and
                // CheckFileIntegrity turns that into false.
                if (cpuId == string.Empty)
                {
                    cpuId = mo.Properties["ProcessorId"].Value.ToString();
                }
            }

            return cpuId;
        }
    }
}

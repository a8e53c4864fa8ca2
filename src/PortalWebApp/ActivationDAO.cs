using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Infralution.Licensing;
namespace PortalWebApp
{
    /// <summary>
    /// Data Access Object for Activation status
    /// </summary>
    public static class ActivationDAO
    {
        /// <summary>
        /// Current license instance (if null, the license will be parsed again)
        /// </summary>
        public static LicenseInfo CurrentLicense { get; set; }
        
        /// <summary>
        /// Check the current configuration and get a summary of all untreated steps
        /// </summary>
        /// <returns>List of ActivationMessages</returns>
        public static List<ActivationMessage> Summary()
        {
            // Each message carries the activation step it belongs to: 1 for required general
            // settings, 2 for support settings. An empty list means the configuration is complete.
            List<ActivationMessage> result = new List<ActivationMessage>();

            if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("PortalName")))
            {
                result.Add(new ActivationMessage("Portal Name is required", 1));
            }
            if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("LegalNotice")))
            {
                result.Add(new ActivationMessage("Legal Notice is required", 1));
            }
            if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("ActiveDirectory")))
            {
                result.Add(new ActivationMessage("Active Directory is required", 1));
            }
            if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("AdminUsername")))
            {
                result.Add(new ActivationMessage("Admin Username is required", 1));
            }
            if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("AdminPassword")))
            {
                result.Add(new ActivationMessage("Admin Password is required", 1));
            }
            // Validating settings
            if (!String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportAsLink")) &&
                Boolean.Parse(GeneralSettingsDAO.Select("SupportAsLink")) == true)
            {
                // Reached only when SupportAsLink parses as true. Boolean.Parse throws on anything
                // other than "True" or "False", in any letter case.
                if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportUrl")))
                {
                    result.Add(new ActivationMessage("Support Request URL was not filled out.", 2));
                }
                else if (String.Equals(GeneralSettingsDAO.Select("SupportUrl"), ConfigurationManager.AppSettings.Get("DefaultSupportUrl"), StringComparison.CurrentCultureIgnoreCase))
                {
                    // SMTP settings are required only when SupportUrl equals the DefaultSupportUrl
                    // app setting, compared case-insensitively in the current culture.
                    if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportSMTP")))
                    {
                        result.Add(new ActivationMessage("Support SMTP Server Address was not filled out.", 2));
                    }
                    if (String.IsNullOrEmpty(GeneralSettingsDAO.Select("SupportSenderEmail")))
                    {
                        result.Add(new ActivationMessage("Support Sender's Email Address was not filled out.", 2));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True if The summary list has no messages
        /// </summary>
        /// <returns>True if the Summary has no messages</returns>
        public static bool IsValid()
        {
            // Rebuilds the whole Summary on every call, so each call reads every setting again.
            return (Summary().Count() == 0);
        }

        /// <summary>
        /// Set GeneralSettings Active property to True
        /// </summary>
        public static void Activate()
        {
            // Stored as the string "True" because IsActive reads it back with Boolean.Parse.
            GeneralSettingsDAO.Update("Active", "True");
        }

        /// <summary>
        /// Set GeneralSettings Active property to False
        /// </summary>
        public static void Deactivate()
        {
            GeneralSettingsDAO.Update("Active", "False");
        }

        /// <summary>
        /// Is the evaluation expired 
        /// </summary>
        /// <returns>True if the evaluation license is expired (or the data file's been changed)</returns>
        public static bool IsEvaluationExpired()
        {
            // A failed checksum counts as expired, so an edited expiration date never extends the
            // evaluation.
            if (DataSetHelper.CheckFileIntegrity())
            {
                // Parsed in the current culture. This must match the culture in which ReadFromFile
                // wrote EndDate.ToString().
                DateTime EndDate = DateTime.Parse(GeneralSettingsDAO.Select("EvaluationExpiration"));
                // Today is midnight and EndDate keeps its time of day. With an EndDate of 10 Mar
                // 14:00, 10 Mar is still valid and 11 Mar is expired.
                if (DateTime.Compare(DateTime.Today, EndDate) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if the portal is active (either in evaluation mode or with a valid license)
        /// </summary>
        /// <returns>True if the portal is active</returns>
        public static bool IsActive()
        {
            string dbValue = GeneralSettingsDAO.Select("Active");
            string message = String.Empty;

            // A cached license skips parsing. Setting CurrentLicense to null forces the stored key
            // to be read and validated again.
            if (ActivationDAO.CurrentLicense == null)
            {
                string licenseKey = GeneralSettingsDAO.Select("LicenseKey");

                if (string.IsNullOrEmpty(licenseKey))
                {
                    // With no key, the portal is active only if the Active flag is true and the
                    // evaluation has not expired. A missing flag counts as False.
                    return (Boolean.Parse(dbValue == null ? "False" : dbValue) && !IsEvaluationExpired());
                }
                else
                {
                    // Any exception while validating or parsing the key makes the portal inactive
                    // instead of failing the request.
                    try
                    {
                        EncryptedLicense lic = ActivationDAO.GetEncryptedLicense(licenseKey);
                        LicenseInfo info = ActivationDAO.GetLicenseInfo(lic.ProductInfo);

                        // check version and date
                        if (!IsKeyValid(info, out message))
                        {
                            return false;
                        }

                        // Cached only after the key passes IsKeyValid. A rejected key leaves the
                        // cache null, so the next call checks again.
                        CurrentLicense = info;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            else if (!IsKeyValid(CurrentLicense, out message))
            {
                // The cached license is rechecked on every call because its expiry date can pass
                // while the application runs.
                return false;
            }
            
            
            // A valid license still needs the Active flag to be true.
            return Boolean.Parse(dbValue == null ? "False" : dbValue);
        }

        /// <summary>
        /// Validates the license
        /// </summary>
        /// <param name="licenseKey">License used for the program</param>
        /// <returns>Encrypted version of the license</returns>
        public static EncryptedLicense GetEncryptedLicense(string licenseKey)
        {
            EncryptedLicenseProvider provider = new EncryptedLicenseProvider();
            return provider.ValidateLicenseKey(LicenseParameters, licenseKey);
        }

        /// <summary>
        /// Parses the license info string to a LicenseInfo object
        /// </summary>
        /// <param name="info">License info string (decrypted)</param>
        /// <returns>License info</returns>
        public static LicenseInfo GetLicenseInfo(string info)
        {
            return LicenseInfo.Parse(info);
        }

        /// <summary>
        /// Checks if the license key can be used with the current version of the software
        /// </summary>
        /// <param name="info">License information</param>
        /// <param name="message">Out message containing information on the license's validity</param>
        /// <returns>True if the license is valid</returns>
        public static bool IsKeyValid(LicenseInfo info, out string message)
        {
            message = String.Empty;

            if (!Assembly.GetExecutingAssembly().GetName().Version.ToString().StartsWith(info.Version))
            {
                message = "License does not support this version";
                return false;
            }

            // A license without a date never expires.
            if (!String.IsNullOrEmpty(info.Date))
            {
                // Same rule as the evaluation check: the license expires only once today is later
                // than the license date.
                if (DateTime.Compare(DateTime.Today, DateTime.Parse(info.Date)) > 0)
                {
                    message = "License has expired";
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// License Parameters object
        /// </summary>
        private static readonly string LicenseParameters =
            @"<LicenseParameters><RSAKeyValue><Modulus>kdAXmLTzgWWVb7H+SmbkOZQVREh8kQsopFlbG86RPJqUFsc+jzbOWfwEO80UDqfDGPRfKoAzKYNtTs0u44zlp3JrC69KoKP104o9IEEo4QB3de68oXe43j96qWqDBt4Y+T1ayyl+gwHlpY3UgMog/so0mqqSu6/JCA5fU8MtakM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>OiTbeChTwJImLGnrb2QDkSSGfBwZJKqPC/OzMfujwN2AYQbrmyDqztKe4/D+ET7Rq8drs6s2Ae1S/Lwc2idGkT2bzT5NM3R0LByGhn8qyNDLLlJWdpHpeaXx66R/ivQ/pDZJWYKReAK4Uog1FV7Nk7FnHzo4MEXn5B1sJyA7sbM=</DesignSignature><RuntimeSignature>SQBtnHdeRsJYWDeuuwiO1ZkQqmHk15yfeDQt1OwoB3bPzo1AB9rW3CKngq3ks5MduJkyY/ROPZTMYG42EAHY7hyxSolyk/NUwjC+Thk6hTU6iR0Hs5PoEHj60jjyYnOzawRBIc7LDYS34PSWkxWwJC2mDNCD8VNwgptcKKJYp/4=</RuntimeSignature><KeyStrength>7</KeyStrength></LicenseParameters>";
    }
}

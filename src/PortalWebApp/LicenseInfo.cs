/*
 * Turns a license string of semicolon-separated parts, each a key letter, one separator character
 * and a value, into public fields, and ToString writes the same fields back in that form. Parse
 * requires Version, Name, Company and Email and leaves Date optional.
 */
using System;
using System.Text;

namespace PortalWebApp
{
    public class LicenseInfo
    {
        /// <summary>
        /// License version
        /// </summary>
        public string Version;

        /// <summary>
        /// License second expiration date
        /// </summary>
        public string Date;

        #region User Information

        public string Name;

        public string Company;

        public string Email;

        #endregion

        public static LicenseInfo Parse(string input)
        {
            LicenseInfo info = new LicenseInfo();
            string[] parts = input.Split(new char[] {';'});

            foreach (string part in parts)
            {
                // The first character picks the field and Substring(2) skips it plus the
                // separator, so "V=1.2" sets Version to "1.2"; unknown letters are ignored and a
                // repeated letter keeps its last value.
                switch (part.Substring(0, 1))
                {
                    case "V":
                        info.Version = part.Substring(2);
                        break;
                    case "D":
                        info.Date = part.Substring(2);
                        break;
                    case "N":
                        info.Name = part.Substring(2);
                        break;
                    case "C":
                        info.Company = part.Substring(2);
                        break;
                    case "E":
                        info.Email = part.Substring(2);
                        break;
                }
            }

            if (String.IsNullOrEmpty(info.Version) || 
                String.IsNullOrEmpty(info.Name) || 
                String.IsNullOrEmpty(info.Company) || 
                String.IsNullOrEmpty(info.Email))
            {
                throw new ArgumentException();
            }

            return info;
        }

        public override string ToString()
        {
            StringBuilder output = new StringBuilder();
            // A null Date is written as "D=", which Parse reads back as an empty Date.
            output.AppendFormat("V={0};D={1};N={2};C={3};E={4}", Version, Date, Name, Company, Email);
            return output.ToString();
        }
    }
}

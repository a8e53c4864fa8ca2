// Stand-in for Infralution.Licensing, the licence-key component, which no package registry here serves.
// It knows no key: ValidateLicenseKey answers null for every key, so the portal's licence check stays in force.
namespace Infralution.Licensing
{
    /// <summary>
    /// A licence key that passed validation (never made by this stand-in)
    /// </summary>
    public class EncryptedLicense
    {
        private EncryptedLicense()
        {
        }

        /// <summary>
        /// Product information carried by the key
        /// </summary>
        public string ProductInfo { get; private set; }
    }

    /// <summary>
    /// Validates licence keys against the product's licence parameters
    /// </summary>
    public class EncryptedLicenseProvider
    {
        /// <summary>
        /// Validates a licence key
        /// </summary>
        /// <returns>Always null: no key is accepted here</returns>
        public EncryptedLicense ValidateLicenseKey(string licenseParameters, string licenseKey)
        {
            // The real provider returns a licence when the key is valid.
            return null;
        }
    }
}

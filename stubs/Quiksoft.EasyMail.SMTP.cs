// Stand-in for Quiksoft.EasyMail.SMTP, the mail component, which no package registry here serves.
// The portal only hands it its licence key at start.
namespace Quiksoft.EasyMail.SMTP
{
    /// <summary>
    /// The mail component's licence
    /// </summary>
    public static class License
    {
        /// <summary>
        /// Licence key set by the application at start
        /// </summary>
        public static string Key { get; set; }
    }
}

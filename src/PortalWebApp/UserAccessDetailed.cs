using System;

namespace PortalWebApp
{
    /// <summary>
    /// User Access Detailed information holder
    /// </summary>
    public class UserAccessDetailed
    {
        /// <summary>
        /// Username
        /// </summary>
        public String User { get; set; }

        /// <summary>
        /// Host label
        /// </summary>
        public String Label { get; set; }

        /// <summary>
        /// External IP address
        /// </summary>
        public String ExternalAddress { get; set; }

        /// <summary>
        /// Internal IP address
        /// </summary>
        public String InternalAddress { get; set; }

        /// <summary>
        /// Icon url for the image
        /// </summary>
        public String Icon { get; set; }

        /// <summary>
        /// Host type (either Custom or Workstation)
        /// </summary>
        public String Type { get; set; }
        /// <summary>
        /// Host ID in the HOST table
        /// </summary>
        public int HostId { get; set; }

        /// <summary>
        /// Host address (based on user logged in)
        /// </summary>
        public String ConnectAddress { get; set; }

        /// <summary>
        /// Host port (based on the host address)
        /// </summary>
        public String ConnectPort { get; set; }

        /// <summary>
        /// Creates a new UserAccessDetailed object based on the host's information (no information on internal/external source IP address)
        /// </summary>
        /// <param name="Username">Username</param>
        /// <param name="HostId">Host ID in the HOST table</param>
        /// <param name="Label">Host label</param>
        /// <param name="ExternalAddress">External IP address</param>
        /// <param name="InternalAddress">Internal IP address</param>
        /// <param name="Icon">Icon url for the image</param>
        /// <param name="Type">Host type (either Custom or Workstation)</param>
        public UserAccessDetailed(string Username, int HostId, string Label, string ExternalAddress, string InternalAddress, string Icon, string Type)
            : this(Username, HostId, Label, ExternalAddress, InternalAddress, Icon, Type, false)
        {

        }

        /// <summary>
        /// Creates a new UserAccessDetailed object based on the host's information
        /// </summary>
        /// <param name="Username">Username</param>
        /// <param name="HostId">Host ID in the HOST table</param>
        /// <param name="Label">Host label</param>
        /// <param name="ExternalAddress">External IP address</param>
        /// <param name="InternalAddress">Internal IP address</param>
        /// <param name="Icon">Icon url for the image</param>
        /// <param name="Type">Host type (either Custom or Workstation)</param>
        /// <param name="isInternal">True if the host is an internal one (used to send the connection string)</param>
        public UserAccessDetailed(string Username, int HostId, string Label, string ExternalAddress, string InternalAddress, string Icon, string Type, bool isInternal)
        {
            this.User = Username;
            this.Label = Label;
            this.ExternalAddress = ExternalAddress;
            this.InternalAddress = InternalAddress;
            this.Icon = Icon;
            this.Type = Type;
            this.HostId = HostId;

            // The internal address is used only when isInternal is true. The shorter constructor
            // always passes false, so it always connects through the external address. The chosen
            // address must not be null, because Contains is called on it.
            this.ConnectAddress = isInternal ? InternalAddress : ExternalAddress;

            if (this.ConnectAddress.Contains(":"))
            {
                string[] substr = ConnectAddress.Split(':');
                this.ConnectAddress = substr[0];
                this.ConnectPort = substr[1];
            }
            else
            {
                // With no port given, the standard Remote Desktop port 3389 is used.
                this.ConnectPort = "3389";
            }
        }
    }
}

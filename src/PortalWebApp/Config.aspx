<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Config.aspx.cs" Inherits="PortalWebApp.Config" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Portal configuration</title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="header">
            <asp:Image ID="imgLogo" runat="server" ImageUrl="~/images/spacer.gif" AlternateText="Logo" />
            <a href="Default.aspx">Home</a>
        </div>
        <asp:Wizard ID="Wizard1" runat="server" ActiveStepIndex="0" OnNextButtonClick="Wizard1_NextButtonClick"
            OnSideBarButtonClick="Wizard1_SideBarButtonClick" OnActiveStepChanged="Wizard1_ActiveStepChanged">
            <WizardSteps>
                <asp:WizardStep runat="server" Title="Introduction">
                    <p>This wizard sets up the portal: its general and support settings, the links shown to every user,
                        the users, their hosts and header images, and finally activates the portal.</p>
                    <asp:Panel ID="pnlError" runat="server" Visible="false" ForeColor="Red">
                        <p>The data file data/PortalDataSet.xml cannot be written. Give the web server write access to the data folder, then retry.</p>
                        <asp:Button ID="btnError" runat="server" Text="Retry" CausesValidation="false" OnCommand="btnError_Command" />
                    </asp:Panel>
                </asp:WizardStep>
                <asp:WizardStep ID="WizardStep1" runat="server" Title="General Settings">
                    <table>
                        <tr>
                            <td>Portal name <asp:LinkButton ID="lnkDefaultPortalName" runat="server" CausesValidation="false" OnClick="lnkDefaultPortalName_Click">default</asp:LinkButton></td>
                            <td><asp:TextBox ID="txtPortalName" runat="server" Columns="50" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPortalName" ErrorMessage="Portal name is required" Display="Dynamic" ForeColor="Red" /></td>
                        </tr>
                        <tr>
                            <td>Legal notice <asp:LinkButton ID="lnkDefaultLegalNotice" runat="server" CausesValidation="false" OnClick="lnkDefaultLegalNotice_Click">default</asp:LinkButton></td>
                            <td><asp:TextBox ID="txtLegalNotice" runat="server" Columns="80" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLegalNotice" ErrorMessage="Legal notice is required" Display="Dynamic" ForeColor="Red" /></td>
                        </tr>
                        <tr>
                            <td>Active Directory domain</td>
                            <td><asp:TextBox ID="txtActiveDirectory" runat="server" Columns="50" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtActiveDirectory" ErrorMessage="Active Directory domain is required" Display="Dynamic" ForeColor="Red" /></td>
                        </tr>
                        <tr>
                            <td>Access</td>
                            <td><asp:CheckBox ID="cbActiveDirectoryAccess" runat="server" Text="Every directory user may sign in (not only the listed users)" /></td>
                        </tr>
                        <tr>
                            <td>Default header image <asp:LinkButton ID="LinkButton1" runat="server" CausesValidation="false" OnClick="lnkDefaultLogoImage_Click">add images</asp:LinkButton></td>
                            <td><asp:DropDownList ID="ddlDefaultLogoImage" runat="server" DataSourceID="LogoImagesDataSource" DataTextField="Name" DataValueField="Name" OnDataBound="ddlNewLogoImage_DataBound" /></td>
                        </tr>
                        <tr>
                            <td>Internal addresses <asp:LinkButton ID="lnkDefaultInternalAddresses" runat="server" CausesValidation="false" OnClick="lnkDefaultInternalAddresses_Click">default</asp:LinkButton></td>
                            <td><asp:TextBox ID="txtInternalAddresses" runat="server" Columns="50" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtInternalAddresses" ErrorMessage="Internal addresses are required" Display="Dynamic" ForeColor="Red" /></td>
                        </tr>
                        <tr>
                            <td>Administrator <asp:LinkButton ID="lnkDefaultAdminUsername" runat="server" CausesValidation="false" OnClick="lnkDefaultAdminUsername_Click">default</asp:LinkButton></td>
                            <td><asp:TextBox ID="txtAdminUsername" runat="server" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtAdminUsername" ErrorMessage="Administrator is required" Display="Dynamic" ForeColor="Red" /></td>
                        </tr>
                        <tr>
                            <td>Administrator password</td>
                            <td><asp:TextBox ID="txtAdminPassword" runat="server" TextMode="Password" /> (blank keeps the current password)</td>
                        </tr>
                    </table>
                </asp:WizardStep>
                <asp:WizardStep ID="WizardStep4" runat="server" Title="Support Settings">
                    <table>
                        <tr>
                            <td colspan="2"><asp:CheckBox ID="cbSupportAsText" runat="server" Text="Show support as text" AutoPostBack="true" OnCheckedChanged="cbSupportAsText_Changed" /></td>
                        </tr>
                        <tr>
                            <td>Phone number</td>
                            <td><asp:TextBox ID="txtSupportPhoneNumber" runat="server" /></td>
                        </tr>
                        <tr>
                            <td>E-mail</td>
                            <td><asp:TextBox ID="txtSupportEmail" runat="server" Columns="40" /></td>
                        </tr>
                        <tr>
                            <td colspan="2"><asp:CheckBox ID="cbSupportAsImage" runat="server" Text="Show support as image" AutoPostBack="true" OnCheckedChanged="cbSupportAsImage_Changed" /></td>
                        </tr>
                        <tr>
                            <td>Image (support.gif) <asp:LinkButton ID="lnkRemoveCurrentImage" runat="server" CausesValidation="false" OnClick="lnkRemoveCurrentImage_Click">remove</asp:LinkButton></td>
                            <td><asp:Image ID="imgSupportImage" runat="server" ImageUrl="~/images/support.gif" AlternateText="Support image" />
                                <asp:Label ID="lblSupportImage" runat="server" Text="No image uploaded" />
                                <asp:FileUpload ID="fileSupportImage" runat="server" /></td>
                        </tr>
                        <tr>
                            <td colspan="2"><asp:CheckBox ID="cbSupportAsLink" runat="server" Text="Show support as link" AutoPostBack="true" OnCheckedChanged="cbSupportAsLink_Changed" /></td>
                        </tr>
                        <tr>
                            <td>Support request URL <asp:LinkButton ID="lnkDefaultSupportUrl" runat="server" CausesValidation="false" OnClick="lnkDefaultSupportUrl_Click">default</asp:LinkButton></td>
                            <td><asp:TextBox ID="txtSupportUrl" runat="server" Columns="50" />
                                <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtSupportUrl" ErrorMessage="Support request URL is required" Display="Dynamic" ForeColor="Red" /></td>
                        </tr>
                        <tr>
                            <td>SMTP server</td>
                            <td><asp:TextBox ID="txtSupportSMTP" runat="server" /> (must accept mail from this server <asp:Label ID="lblLocalIpAddress" runat="server" />)</td>
                        </tr>
                        <tr>
                            <td>Sender e-mail</td>
                            <td><asp:TextBox ID="txtSupportSenderEmail" runat="server" Columns="40" /></td>
                        </tr>
                    </table>
                </asp:WizardStep>
                <asp:WizardStep runat="server" Title="Global Links">
                    <asp:GridView ID="GridLinks" runat="server" DataSourceID="LinksDataSource" DataKeyNames="LinkId" AutoGenerateColumns="false" EmptyDataText="No links">
                        <Columns>
                            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
                            <asp:BoundField DataField="Label" HeaderText="Label" />
                            <asp:BoundField DataField="LongLabel" HeaderText="Description" />
                            <asp:BoundField DataField="Url" HeaderText="URL" />
                        </Columns>
                    </asp:GridView>
                    <asp:ObjectDataSource ID="LinksDataSource" runat="server" TypeName="PortalWebApp.LinkDAO" SelectMethod="Select" UpdateMethod="Update" DeleteMethod="Delete" />
                    <p>
                        Label <asp:TextBox ID="txtNewLinkLabel" runat="server" />
                        Description <asp:TextBox ID="txtNewLinkLongLabel" runat="server" />
                        URL <asp:TextBox ID="txtNewLinkURL" runat="server" />
                        <asp:Button ID="btnLinkAdd" runat="server" Text="Add" OnClick="btnLinkAdd_Click" />
                        <asp:Button ID="btnLinkClear" runat="server" Text="Clear" CausesValidation="false" OnClick="btnLinkClear_Click" />
                        <asp:Label ID="lblLinkError" runat="server" ForeColor="Red" />
                    </p>
                </asp:WizardStep>
                <asp:WizardStep runat="server" Title="Users">
                    <asp:GridView ID="GridUsers" runat="server" DataSourceID="UsersDataSource" DataKeyNames="Username" AutoGenerateColumns="false" EmptyDataText="No users">
                        <Columns>
                            <asp:CommandField ShowDeleteButton="true" />
                            <asp:BoundField DataField="Username" HeaderText="Username" />
                            <asp:BoundField DataField="HostCount" HeaderText="Hosts" />
                        </Columns>
                    </asp:GridView>
                    <asp:ObjectDataSource ID="UsersDataSource" runat="server" TypeName="PortalWebApp.UserDAO" SelectMethod="SelectWithHostCount" DeleteMethod="Delete" />
                    <p>
                        Username <asp:TextBox ID="txtNewUsername" runat="server" />
                        Header image <asp:LinkButton ID="LinkButton2" runat="server" CausesValidation="false" CommandName="Move" CommandArgument="7">add images</asp:LinkButton>
                        <asp:DropDownList ID="ddlNewLogoImage" runat="server" DataSourceID="LogoImagesDataSource" DataTextField="Name" DataValueField="Name" OnDataBound="ddlNewLogoImage_DataBound" />
                        <asp:Button ID="Button1" runat="server" Text="Add or update" OnClick="btnUserAdd_Click" />
                        <asp:Button ID="Button2" runat="server" Text="Clear" CausesValidation="false" OnClick="btnUserClear_Click" />
                        <asp:Label ID="lblUserError" runat="server" ForeColor="Red" />
                    </p>
                </asp:WizardStep>
                <asp:WizardStep runat="server" Title="Hosts">
                    <asp:GridView ID="GridHosts" runat="server" DataSourceID="HostsDataSource" DataKeyNames="HostId" AutoGenerateColumns="false" EmptyDataText="No hosts">
                        <Columns>
                            <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" />
                            <asp:ImageField DataImageUrlField="Icon" HeaderText="Icon" ReadOnly="true" />
                            <asp:BoundField DataField="Label" HeaderText="Label" />
                            <asp:BoundField DataField="ExternalAddress" HeaderText="External address" />
                            <asp:BoundField DataField="InternalAddress" HeaderText="Internal address" />
                            <asp:CheckBoxField DataField="Global" HeaderText="Global" />
                            <asp:BoundField DataField="Type" HeaderText="Type" ReadOnly="true" />
                        </Columns>
                    </asp:GridView>
                    <asp:ObjectDataSource ID="HostsDataSource" runat="server" TypeName="PortalWebApp.HostDAO" SelectMethod="Select" UpdateMethod="Update" DeleteMethod="Delete" />
                    <p>
                        Label <asp:TextBox ID="txtNewHostLabel" runat="server" />
                        External address <asp:TextBox ID="txtNewHostExternalAddress" runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtNewHostExternalAddress" ValidationExpression="[A-Za-z0-9.\-]+(:\d*)?" ErrorMessage="address or address:port" Display="Dynamic" ForeColor="Red" />
                        Internal address <asp:TextBox ID="txtNewHostInternalAddress" runat="server" />
                        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNewHostInternalAddress" ValidationExpression="[A-Za-z0-9.\-]+(:\d*)?" ErrorMessage="address or address:port" Display="Dynamic" ForeColor="Red" />
                        <asp:CheckBox ID="cbNewHostGlobal" runat="server" Text="Global" />
                        Icon <asp:DropDownList ID="ddlNewHostIcon" runat="server">
                            <asp:ListItem Text="" Value="" />
                            <asp:ListItem Text="Workstation" Value="images/workstation.gif" />
                            <asp:ListItem Text="Custom" Value="images/custom.gif" />
                        </asp:DropDownList>
                        <asp:Button ID="btnHostAdd" runat="server" Text="Add" OnClick="btnHostAdd_Click" />
                        <asp:Button ID="btnHostClear" runat="server" Text="Clear" CausesValidation="false" OnClick="btnHostClear_Click" />
                        <asp:Label ID="lblHostError" runat="server" ForeColor="Red" />
                    </p>
                </asp:WizardStep>
                <asp:WizardStep ID="WizardStep3" runat="server" Title="User Access">
                    <asp:GridView ID="GridUserAccess" runat="server" DataSourceID="UserAccessDataSource" DataKeyNames="User,HostId" AutoGenerateColumns="false" EmptyDataText="No access granted">
                        <Columns>
                            <asp:CommandField ShowDeleteButton="true" DeleteText="Revoke" />
                            <asp:BoundField DataField="User" HeaderText="User" />
                            <asp:BoundField DataField="Label" HeaderText="Host" />
                            <asp:BoundField DataField="ExternalAddress" HeaderText="External address" />
                            <asp:BoundField DataField="InternalAddress" HeaderText="Internal address" />
                        </Columns>
                    </asp:GridView>
                    <asp:ObjectDataSource ID="UserAccessDataSource" runat="server" TypeName="PortalWebApp.UserAccessDAO" SelectMethod="Select" DeleteMethod="Delete" />
                    <p>
                        User <asp:LinkButton ID="LinkButton3" runat="server" CausesValidation="false" OnClick="lnkAddUser_Click">add users</asp:LinkButton>
                        <asp:DropDownList ID="ddlUserList" runat="server" DataSourceID="UsersDataSource" DataTextField="Username" DataValueField="Username" />
                        Host <asp:LinkButton ID="LinkButton4" runat="server" CausesValidation="false" OnClick="lnkAddHost_Click">add hosts</asp:LinkButton>
                        <asp:DropDownList ID="ddlHostList" runat="server" DataSourceID="HostsDataSource" DataTextField="Label" DataValueField="HostId" />
                        <asp:Button ID="btnUserAccessAdd" runat="server" Text="Grant" OnClick="btnUserAccessAdd_Click" />
                        <asp:Button ID="btnUserAccessClear" runat="server" Text="Clear" CausesValidation="false" OnClick="btnUserAccessClear_Click" />
                        <asp:Label ID="lblUserAccessError" runat="server" ForeColor="Red" />
                    </p>
                </asp:WizardStep>
                <asp:WizardStep ID="WizardStep5" runat="server" Title="User Header Images">
                    <asp:GridView ID="GridLogoImages" runat="server" DataSourceID="LogoImagesDataSource" DataKeyNames="Name" AutoGenerateColumns="false" EmptyDataText="No images">
                        <Columns>
                            <asp:CommandField ShowDeleteButton="true" />
                            <asp:ImageField DataImageUrlField="Name" DataImageUrlFormatString="data/{0}" HeaderText="Image" />
                            <asp:BoundField DataField="Name" HeaderText="Name" />
                        </Columns>
                    </asp:GridView>
                    <asp:ObjectDataSource ID="LogoImagesDataSource" runat="server" TypeName="PortalWebApp.LogoImageHelper" SelectMethod="Select" DeleteMethod="Delete" />
                    <p>
                        Image (.gif) <asp:FileUpload ID="fileLogoImage" runat="server" />
                        <asp:Button ID="btnLogoAdd" runat="server" Text="Upload" CausesValidation="false" OnClick="btnLogoAdd_Click" />
                    </p>
                </asp:WizardStep>
                <asp:WizardStep ID="WizardStep6" runat="server" Title="Cisco NAT Config">
                    <p>Static NAT lines for a Cisco router, one per host with both addresses:</p>
                    <asp:TextBox ID="txtCisco" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="10" Columns="90" />
                </asp:WizardStep>
                <asp:WizardStep ID="WizardStep2" runat="server" Title="Activation">
                    <asp:GridView ID="GridValidationResults" runat="server" DataSourceID="ValidationDataSource" AutoGenerateColumns="false" EmptyDataText="Every setting is valid">
                        <Columns>
                            <asp:BoundField DataField="Message" HeaderText="To do" />
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:LinkButton ID="lnkFix" runat="server" CausesValidation="false" CommandName='<%# Eval("StepId") %>' OnCommand="lnkFix_Click">fix</asp:LinkButton>
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:ObjectDataSource ID="ValidationDataSource" runat="server" TypeName="PortalWebApp.ActivationDAO" SelectMethod="Summary" />
                    <p>
                        License key <asp:LinkButton ID="lnkVerifyLicense" runat="server" CausesValidation="false" OnClick="lnkVerifyLicense_Click">verify</asp:LinkButton><br />
                        <asp:TextBox ID="txtLicense" runat="server" Columns="60" />
                    </p>
                    <asp:Panel ID="LicenseInfoPanel" runat="server" Visible="false">
                        Version <asp:Label ID="lblLIVersion" runat="server" /><br />
                        Expires <asp:Label ID="lblLIDate" runat="server" /><br />
                        Name <asp:Label ID="lblLIName" runat="server" /><br />
                        E-mail <asp:Label ID="lblLIEmail" runat="server" /><br />
                        Company <asp:Label ID="lblLICompany" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="EvalLicenseInfoPanel" runat="server" Visible="false">
                        Evaluation expires <asp:Label ID="lblExpiration" runat="server" />
                    </asp:Panel>
                    <p>
                        Status: <asp:Label ID="lblStatus" runat="server" />
                        <asp:Label ID="lblActivationMessage" runat="server" ForeColor="Red" /><br />
                        <asp:Button ID="btnActivate" runat="server" Text="Activate" CausesValidation="false" OnClick="btnActivate_Click" />
                        <asp:Button ID="btnDeactivate" runat="server" Text="Deactivate" CausesValidation="false" OnClick="btnDeactivate_Click" />
                    </p>
                </asp:WizardStep>
            </WizardSteps>
        </asp:Wizard>
        <div id="version">
            Version <asp:Label ID="lblProductVersion" runat="server" />
        </div>
    </form>
</body>
</html>

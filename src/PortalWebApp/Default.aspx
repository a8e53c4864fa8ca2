<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="PortalWebApp.Default" %>
<asp:Content ID="ContentMain" ContentPlaceHolderID="Content" runat="server">
    <asp:LoginView ID="LoginView1" runat="server">
        <AnonymousTemplate>
            <asp:Login ID="Login1" runat="server" OnAuthenticate="Authenticate" TitleText="Sign in" DisplayRememberMe="false" />
        </AnonymousTemplate>
        <LoggedInTemplate>
            <p>
                User: <asp:Label ID="lblCurrentUser" runat="server" /><br />
                Source IP: <asp:Label ID="lblSourceIP" runat="server" />
                (<asp:Label ID="lblSourceLocation" runat="server" />)
            </p>
            <ul id="links">
                <asp:Repeater ID="rptLinks" runat="server" DataSourceID="LinksDataSource">
                    <ItemTemplate>
                        <li><asp:HyperLink ID="lnkLink" runat="server" NavigateUrl='<%# Eval("Url") %>' Text='<%# Eval("Label") %>' />
                            <%# Eval("LongLabel") %></li>
                    </ItemTemplate>
                </asp:Repeater>
            </ul>
            <p>
                <asp:HyperLink ID="lnkRemoteDesktop" runat="server" NavigateUrl="~/RemoteDesktop.aspx" Text="Remote desktops" />
                <% if (IsAdmin()) { %>
                | <asp:HyperLink ID="lnkConfig" runat="server" NavigateUrl="~/Config.aspx" Text="Configuration" />
                <% } %>
                | <asp:LoginStatus ID="LoginStatus1" runat="server" LogoutAction="RedirectToLoginPage" LogoutText="Sign out" />
            </p>
        </LoggedInTemplate>
    </asp:LoginView>
    <asp:ObjectDataSource ID="LinksDataSource" runat="server" TypeName="PortalWebApp.LinkDAO" SelectMethod="Select" />
</asp:Content>

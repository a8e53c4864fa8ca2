<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="RemoteDesktop.aspx.cs" Inherits="PortalWebApp.RemoteDesktop" %>
<asp:Content ID="ContentMain" ContentPlaceHolderID="Content" runat="server">
    <p>
        User: <asp:Label ID="lblCurrentUser" runat="server" /><br />
        Source IP: <asp:Label ID="lblSourceIP" runat="server" />
        (<asp:Label ID="lblSourceLocation" runat="server" />)
    </p>
    <p>
        Screen size:
        <asp:DropDownList ID="ddlSize" runat="server" onchange="location.href = 'RemoteDesktop.aspx?rW=' + this.value.split('x')[0] + '&rH=' + this.value.split('x')[1];">
            <asp:ListItem Value="640x480">640 x 480</asp:ListItem>
            <asp:ListItem Value="800x600">800 x 600</asp:ListItem>
            <asp:ListItem Value="1024x768">1024 x 768</asp:ListItem>
            <asp:ListItem Value="1280x720">1280 x 720</asp:ListItem>
            <asp:ListItem Value="1280x1024">1280 x 1024</asp:ListItem>
            <asp:ListItem Value="1440x900">1440 x 900</asp:ListItem>
            <asp:ListItem Value="1600x1200">1600 x 1200</asp:ListItem>
        </asp:DropDownList>
        <script type="text/javascript">
            document.getElementById('<%= ddlSize.ClientID %>').value = '<%= resWidth %>x<%= resHeight %>';
        </script>
    </p>
</asp:Content>
<asp:Content ID="ContentConnect" ContentPlaceHolderID="ConnectArea" runat="server">
    <asp:Repeater ID="rptHosts" runat="server">
        <ItemTemplate>
            <div class="host">
                <a href='rdp://full%20address=s:<%# Eval("ConnectAddress") %>:<%# Eval("ConnectPort") %>&amp;desktopwidth=i:<%# resWidth %>&amp;desktopheight=i:<%# resHeight %>'>
                    <img src='<%# Eval("Icon") %>' alt="" /> <%# Eval("Label") %></a>
            </div>
        </ItemTemplate>
    </asp:Repeater>
    <asp:HyperLink ID="Back" runat="server" NavigateUrl="~/Default.aspx" Text="Back" />
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Online.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Sign in</h2>
        <dx:ASPxLabel ID="lblUserName" runat="server" Text="User name:" AssociatedControlID="tbUserName" />
        <dx:ASPxTextBox ID="tbUserName" runat="server" />
        <dx:ASPxLabel ID="lblPassword" runat="server" Text="Password:" AssociatedControlID="tbPassword" />
        <dx:ASPxTextBox ID="tbPassword" runat="server" TextMode="Password" />
        <dx:ASPxButton ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" />
        <p><a href="Register.aspx">Register</a></p>
    </form>
</body>
</html>

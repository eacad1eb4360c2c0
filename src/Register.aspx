<%@ Page Language="C#" AutoEventWireup="true" Inherits="Online.Register" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Register</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Register</h2>
        <dx:ASPxLabel ID="lblUserName" runat="server" Text="User name:" AssociatedControlID="tbUserName" />
        <dx:ASPxTextBox ID="tbUserName" runat="server" />
        <dx:ASPxLabel ID="lblEmail" runat="server" Text="E-mail:" AssociatedControlID="tbEmail" />
        <dx:ASPxTextBox ID="tbEmail" runat="server" />
        <dx:ASPxLabel ID="lblPassword" runat="server" Text="Password:" AssociatedControlID="tbPassword" />
        <dx:ASPxTextBox ID="tbPassword" runat="server" TextMode="Password" />
        <dx:ASPxLabel ID="lblConfirmPassword" runat="server" Text="Confirm password:" AssociatedControlID="tbConfirmPassword" />
        <dx:ASPxTextBox ID="tbConfirmPassword" runat="server" TextMode="Password" />
        <dx:ASPxButton ID="btnCreateUser" runat="server" Text="Create account" OnClick="btnCreateUser_Click" />
        <p><a href="Login.aspx">Sign in</a></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Online.ChangePasswordSuccess" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Password changed</title></head>
<body>
    <form id="form1" runat="server">
        <p>Your password has been changed. <a href="Default.aspx">Continue</a></p>
    </form>
</body>
</html>

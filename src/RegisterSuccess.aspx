<%@ Page Language="C#" AutoEventWireup="true" Inherits="Online.RegisterSuccess" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registered</title></head>
<body>
    <form id="form1" runat="server">
        <p>Your account has been created. <a href="Default.aspx">Continue</a></p>
    </form>
</body>
</html>

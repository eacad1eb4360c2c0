<%@ Page Language="C#" AutoEventWireup="true" Inherits="Online.WareHouses" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Warehouses</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Warehouses</h2>
        <p><a href="Default.aspx">Home</a></p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Online.WareHousesFIFOView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Warehouses (FIFO)</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Warehouses (FIFO)</h2>
        <p><a href="Default.aspx">Home</a></p>
    </form>
</body>
</html>

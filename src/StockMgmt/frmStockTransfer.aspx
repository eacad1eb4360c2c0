<%@ Page Title="Stock transfer" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmStockTransfer" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Stock transfer</h2>
        <dx:ASPxLabel ID="lblProject" runat="server" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="Date:" />
        <dx:ASPxComboBox ID="cmbItems" runat="server" Caption="From stock:" DataSourceID="SqlDataSource1" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select s.id as "Id", s.productid as "ProductId", p.productnameur || &#39; - &#39; || a.name as "Name"
                from stock s join product p on p.id = s.productid join account a on a.id = s.accountid order by 3, s.id' />
        <dx:ASPxComboBox ID="cmbToStock" runat="server" Caption="To location:" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxTextBox ID="txtQty" runat="server" Caption="Quantity:" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Transfer" OnClick="ASPxButton1_Click" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select s.id as "Id", p.productnameur as "Product", a.name as "Location", s.finalquantity as "FinalQuantity",
                s.purchaseprice as "PurchasePrice", s.saleprice as "SalePrice"
                from stock s join product p on p.id = s.productid join account a on a.id = s.accountid order by a.name, p.productnameur, s.id' />
    </dx:ASPxPanel>
</asp:Content>

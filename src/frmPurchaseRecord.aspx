<%@ Page Title="Purchase record" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmPurchaseRecord" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Purchase record</h2>
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="From:" AssociatedControlID="ASPxDateEdit1" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" AutoPostBack="true" />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="To:" AssociatedControlID="ASPxDateEdit2" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" AutoPostBack="true" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select d.id as "Id", i.id as "BillNo", to_char(i.date, &#39;YYYY-MM-DD&#39;) as "Date", a.name as "Supplier",
                p.productnameur as "Product", d.quantity as "Quantity", d.purchaseprice as "PurchasePrice", d.sellprice as "SellPrice", d.total as "Total"
                from purchaseinv i join productdetail d on d.purchaseinvid = i.id
                join account a on a.id = i.accountid join product p on p.id = d.productid
                where i.date::date between @fromDate::date and @toDate::date order by i.id, d.id'>
            <SelectParameters>
                <asp:ControlParameter Name="fromDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
                <asp:ControlParameter Name="toDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

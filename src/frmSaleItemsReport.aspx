<%@ Page Title="Sale items report" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmSaleItemsReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Sale items report</h2>
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="From:" AssociatedControlID="ASPxDateEdit1" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" AutoPostBack="true" />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="To:" AssociatedControlID="ASPxDateEdit2" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" AutoPostBack="true" />
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource3" KeyFieldName="ProductId" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select p.id as "ProductId", p.productnameur as "Item", sum(d.quantity) as "Quantity", sum(d.total) as "Amount"
                from saledetail d join saleinv i on i.id = d.saleinvid join stock s on s.id = d.stockid join product p on p.id = s.productid
                where i.date between @sDate and @eDate group by p.id, p.productnameur order by p.productnameur, p.id'>
            <SelectParameters>
                <asp:ControlParameter Name="sDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
                <asp:ControlParameter Name="eDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

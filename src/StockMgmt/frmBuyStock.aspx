<%@ Page Title="Buy stock" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmBuyStock" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Stock by location</h2>
        <dx:ASPxLabel ID="lblProjects" runat="server" />
        <dx:ASPxLabel ID="lblInvId" runat="server" />
        <dx:ASPxLabel ID="lblProductId" runat="server" />
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxComboBox ID="ASPxComboBox2" runat="server" Caption="Location:" DataSourceID="SqlDataSource2" TextField="Name" ValueField="Id" AutoPostBack="true" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select s.id as "Id", p.productnameur as "Product", s.unit as "Unit", s.finalquantity as "FinalQuantity",
                s.purchaseprice as "PurchasePrice", s.saleprice as "SalePrice"
                from stock s join product p on p.id = s.productid where s.accountid = @accountId order by p.productnameur, s.id'>
            <SelectParameters>
                <asp:ControlParameter Name="accountId" ControlID="ASPxComboBox2" PropertyName="Value" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

<%@ Page Title="Stock" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmStock" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Stock</h2>
        <dx:ASPxComboBox ID="ASPxComboBox1" runat="server" Caption="User:" DataSourceID="SqlDataSource1" TextField="Name" ValueField="Id" AutoPostBack="true" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", unm as "Name" from uvw order by unm, id' />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select s.id as "Id", p.productnameur as "Product", a.name as "Location", s.finalquantity as "FinalQuantity",
                s.purchaseprice as "PurchasePrice", s.saleprice as "SalePrice"
                from stock s join product p on p.id = s.productid join account a on a.id = s.accountid
                where a.uvwid = @userId order by a.name, p.productnameur, s.id'>
            <SelectParameters>
                <asp:ControlParameter Name="userId" ControlID="ASPxComboBox1" PropertyName="Value" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

<%@ Page Title="Products" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmProducts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Products</h2>
        <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Product name:" AssociatedControlID="txtProductUrdu" />
        <dx:ASPxTextBox ID="txtProductUrdu" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel3" runat="server" Text="Description:" AssociatedControlID="txtDesc" />
        <dx:ASPxTextBox ID="txtDesc" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Company:" AssociatedControlID="txtComp" />
        <dx:ASPxTextBox ID="txtComp" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Save" OnClick="ASPxButton1_Click" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", productnameur as "ProductNameUr", desc1 as "Desc1", company as "Company" from product order by id' />
    </dx:ASPxPanel>
</asp:Content>

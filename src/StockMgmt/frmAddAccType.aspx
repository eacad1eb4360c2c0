<%@ Page Title="Account types" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmAddAccType" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Account types</h2>
        <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Account type:" AssociatedControlID="txtProductUrdu" />
        <dx:ASPxTextBox ID="txtProductUrdu" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Save" OnClick="ASPxButton1_Click" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", accounts as "Accounts" from accounttype order by id' />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
    </dx:ASPxPanel>
</asp:Content>

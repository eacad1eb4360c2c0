<%@ Page Title="New account" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmNewAccount" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>New account</h2>
        <p>Location: <asp:Label ID="lblProjects" runat="server" /></p>
        <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Name:" AssociatedControlID="cmbAccount" />
        <dx:ASPxComboBox ID="cmbAccount" runat="server" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name' />
        <dx:ASPxLabel ID="ASPxLabel6" runat="server" Text="Type:" AssociatedControlID="cmbType" />
        <dx:ASPxComboBox ID="cmbType" runat="server" DataSourceID="SqlDataSource1" TextField="Accounts" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", accounts as "Accounts" from accounttype order by accounts' />
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Date:" AssociatedControlID="ASPxDateEdit1" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Description:" AssociatedControlID="txtDesc" />
        <dx:ASPxTextBox ID="txtDesc" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Address:" AssociatedControlID="txtAdd" />
        <dx:ASPxTextBox ID="txtAdd" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel3" runat="server" Text="Contact no.:" AssociatedControlID="txtctc" />
        <dx:ASPxTextBox ID="txtctc" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Limit:" AssociatedControlID="txtLimit" />
        <dx:ASPxTextBox ID="txtLimit" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Save" OnClick="ASPxButton1_Click" />
    </dx:ASPxPanel>
</asp:Content>

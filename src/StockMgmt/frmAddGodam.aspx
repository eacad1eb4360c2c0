<%@ Page Title="Locations" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmAddGodam" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Locations</h2>
        <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Location name:" AssociatedControlID="txtProductUrdu" />
        <dx:ASPxTextBox ID="txtProductUrdu" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Save" OnClick="ASPxButton1_Click" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from project order by id' />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
    </dx:ASPxPanel>
</asp:Content>

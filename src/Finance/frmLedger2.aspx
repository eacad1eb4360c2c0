<%@ Page Title="Ledger" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.Finance.frmLedger2" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Ledger</h2>
        <p>Location: <asp:Label ID="lblProjects" runat="server" /> <asp:Label ID="lblProjects0" runat="server" /></p>
        <dx:ASPxComboBox ID="cmbUnit" runat="server" Caption="Currency:" AutoPostBack="true">
            <Items>
                <asp:ListItem Text="Rs" Selected="True" />
                <asp:ListItem Text="$" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="From:" AutoPostBack="true" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Caption="To:" AutoPostBack="true" />
        <dx:ASPxComboBox ID="cmbAccount" runat="server" Caption="Account:" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" AutoPostBack="true" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxDocumentViewer ID="ASPxDocumentViewer1" runat="server" OnLoad="ASPxDocumentViewer1_Load" OnDataBinding="ASPxDocumentViewer1_DataBinding" />
    </dx:ASPxPanel>
</asp:Content>

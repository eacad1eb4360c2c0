<%@ Page Title="All accounts" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmAllAccounts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>All accounts</h2>
        <dx:ASPxComboBox ID="cmbUnit" runat="server" Caption="Currency:" AutoPostBack="true" OnSelectedIndexChanged="cmbUnit_SelectedIndexChanged">
            <Items>
                <asp:ListItem Text="Rs" Selected="True" />
                <asp:ListItem Text="$" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxComboBox ID="cmbType" runat="server" Caption="Account type:" DataSourceID="SqlDataSource3" TextField="Accounts" ValueField="Id"
            AutoPostBack="true" OnSelectedIndexChanged="cmbType_SelectedIndexChanged" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", accounts as "Accounts" from accounttype order by accounts' />
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Ledger" OnClick="ASPxButton1_Click1" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" KeyFieldName="CustId" OnSelectionChanged="ASPxGridView1_SelectionChanged" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select a.id as "CustId", a.name as "Name", a.type as "Type", coalesce(sum(d.debit - d.credit), 0) as "Balance"
                from account a left join debitcredit d on d.accountid = a.id and d.currency = @currency
                group by a.id, a.name, a.type order by a.name, a.id'>
            <SelectParameters>
                <asp:ControlParameter Name="currency" ControlID="cmbUnit" PropertyName="Text" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select a.id as "CustId", a.name as "Name", a.type as "Type", coalesce(sum(d.debit - d.credit), 0) as "Balance"
                from account a left join debitcredit d on d.accountid = a.id and d.currency = @currency
                where a.type = @type
                group by a.id, a.name, a.type order by a.name, a.id'>
            <SelectParameters>
                <asp:ControlParameter Name="currency" ControlID="cmbUnit" PropertyName="Text" Type="String" />
                <asp:ControlParameter Name="type" ControlID="cmbType" PropertyName="Text" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

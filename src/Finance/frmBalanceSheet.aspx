<%@ Page Title="Balance sheet" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.Finance.frmBalanceSh" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Balance sheet</h2>
        <dx:ASPxComboBox ID="cmbCurrency" runat="server" Caption="Currency:" AutoPostBack="true">
            <Items>
                <asp:ListItem Text="Rs" Selected="True" />
                <asp:ListItem Text="$" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Type" OnSelectionChanged="ASPxGridView1_SelectionChanged">
            <Templates>
                <DetailRow>
                    <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource3" KeyFieldName="Id" OnBeforePerformDataSelect="ASPxGridView2_BeforePerformDataSelect" />
                </DetailRow>
            </Templates>
        </dx:ASPxGridView>
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select t.accounts as "Type", coalesce(sum(d.debit - d.credit), 0) as "Total"
                from accounttype t left join account a on a.type = t.accounts left join debitcredit d on d.accountid = a.id and d.currency = @currency
                group by t.accounts order by t.accounts'>
            <SelectParameters>
                <asp:ControlParameter Name="currency" ControlID="cmbCurrency" PropertyName="Text" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select a.id as "Id", a.name as "Name", coalesce(sum(d.debit - d.credit), 0) as "Balance"
                from account a left join debitcredit d on d.accountid = a.id and d.currency = @currency
                where a.type = @type group by a.id, a.name order by a.name, a.id'>
            <SelectParameters>
                <asp:ControlParameter Name="currency" ControlID="cmbCurrency" PropertyName="Text" Type="String" />
                <asp:SessionParameter Name="type" SessionField="Assets" Type="String" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

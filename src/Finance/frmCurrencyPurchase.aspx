<%@ Page Title="Currency purchase" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.Finance.frmCurrencyPurchase" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Currency purchase</h2>
        <p>Location: <asp:Label ID="lblProjects" runat="server" /> <dx:ASPxLabel ID="lblStatus" runat="server" /></p>
        <dx:ASPxLabel ID="ASPxLabel6" runat="server" Text="Entry type:" AssociatedControlID="cmbEntryType" />
        <dx:ASPxComboBox ID="cmbEntryType" runat="server">
            <Items>
                <asp:ListItem Text="خرید" />
                <asp:ListItem Text="فروخت" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxLabel ID="ASPxLabel12" runat="server" Text="Date:" AssociatedControlID="ASPxDateEdit1" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Account:" AssociatedControlID="cmbAccount" />
        <dx:ASPxComboBox ID="cmbAccount" runat="server" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxLabel ID="ASPxLabel9" runat="server" Text="Currency:" AssociatedControlID="cmbCurrency2" />
        <dx:ASPxComboBox ID="cmbCurrency2" runat="server">
            <Items>
                <asp:ListItem Text="Rs" />
                <asp:ListItem Text="$" />
            </Items>
        </dx:ASPxComboBox>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <dx:ASPxLabel ID="ASPxLabel2" runat="server" Text="Amount:" AssociatedControlID="txtDebit" />
                <dx:ASPxTextBox ID="txtDebit" runat="server" AutoPostBack="true" OnTextChanged="txtDebit_TextChanged" />
                <dx:ASPxLabel ID="ASPxLabel10" runat="server" Text="Rate:" AssociatedControlID="txtRate" />
                <dx:ASPxTextBox ID="txtRate" runat="server" AutoPostBack="true" OnTextChanged="txtRate_TextChanged" />
                <dx:ASPxLabel ID="ASPxLabel11" runat="server" Text="Total:" AssociatedControlID="txtTotal" />
                <dx:ASPxTextBox ID="txtTotal" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Second account:" AssociatedControlID="cmbAccount2" />
        <dx:ASPxComboBox ID="cmbAccount2" runat="server" DataSourceID="SqlDataSource4" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource4" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Currency:" AssociatedControlID="cmbCurrency" />
        <dx:ASPxComboBox ID="cmbCurrency" runat="server">
            <Items>
                <asp:ListItem Text="Rs" />
                <asp:ListItem Text="$" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Type:" AssociatedControlID="cmbType" />
        <dx:ASPxComboBox ID="cmbType" runat="server">
            <Items>
                <asp:ListItem Text="خرید" />
                <asp:ListItem Text="فروخت" />
                <asp:ListItem Text="وصول" />
                <asp:ListItem Text="خرچ" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Description:" AssociatedControlID="txtDesc" />
        <dx:ASPxTextBox ID="txtDesc" runat="server" />
        <dx:ASPxTextBox ID="txtVoucherNo" runat="server" Caption="Voucher no.:" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Save" OnClick="ASPxButton1_Click" />
        <h3>Vouchers</h3>
        <dx:ASPxDateEdit ID="ASPxDateEdit3" runat="server" Caption="From:" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Caption="To:" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource5" KeyFieldName="Id" OnSelectionChanged="ASPxGridView1_SelectionChanged" />
        <asp:SqlDataSource ID="SqlDataSource5" runat="server" ProviderName="Npgsql"
            SelectCommand='select d.id as "Id", d.voucherno as "VoucherNo", d.date as "Date", d.entrytype as "EntryType", a.name as "Account",
                d.currency as "Currency", d.debit as "Debit", d.credit as "Credit", d.rate as "Rate", d.type as "Type", d.description as "Description"
                from debitcredit d left join account a on a.id = d.accountid
                where d.entrytype in (&#39;خرید&#39;, &#39;فروخت&#39;) and d.date between @sDate and @eDate order by d.voucherno, d.id'>
            <SelectParameters>
                <asp:ControlParameter Name="sDate" ControlID="ASPxDateEdit3" PropertyName="Value" Type="DateTime" />
                <asp:ControlParameter Name="eDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

<%@ Page Title="Transfer expenses" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmRufSale" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Expense on a transfer line</h2>
        <dx:ASPxLabel ID="ASPxLabel10" runat="server" Text="Expense account:" AssociatedControlID="cmbAccount" />
        <asp:SqlDataSource ID="SqlDataSource5" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name' />
        <dx:ASPxComboBox ID="cmbAccount" runat="server" DataSourceID="SqlDataSource5" TextField="Name" ValueField="Id" />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Detail:" AssociatedControlID="txtPurDetail" />
        <dx:ASPxTextBox ID="txtPurDetail" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel11" runat="server" Text="Expense per unit:" AssociatedControlID="txtQty" />
        <dx:ASPxTextBox ID="txtQty" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Currency:" AssociatedControlID="cmbUnit" />
        <dx:ASPxComboBox ID="cmbUnit" runat="server">
            <Items>
                <asp:ListItem Text="Rs" Selected="True" />
                <asp:ListItem Text="$" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxLabel ID="ASPxLabel12" runat="server" Text="Rate:" AssociatedControlID="txtCurRate" />
        <dx:ASPxTextBox ID="txtCurRate" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Save" OnClick="ASPxButton1_Click" />
        <dx:ASPxLabel ID="ASPxLabel9" runat="server" Text="Location:" AssociatedControlID="cmbAccountStock" />
        <asp:SqlDataSource ID="SqlDataSource6" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name' />
        <dx:ASPxComboBox ID="cmbAccountStock" runat="server" DataSourceID="SqlDataSource6" TextField="Name" ValueField="Id" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id"
                    OnSelectionChanged="ASPxGridView1_SelectionChanged" />
                <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
                    SelectCommand='select t.id as "Id", t.accountid1 as "AccountId1", p.productnameur as "Product", t.status as "Status", t.qty as "Qty",
                        a1.name as "Destination", coalesce((select sum(e.total) from expansedetail e where e.transforid = t.id), 0) as "Expenses"
                        from transfor t left join product p on p.id = t.productid left join account a1 on a1.id = t.accountid1 order by t.id' />
            </ContentTemplate>
        </asp:UpdatePanel>
        <p>Location: <dx:ASPxLabel ID="lblProjects" runat="server" /> Line: <dx:ASPxLabel ID="lblTransfId" runat="server" />
            Destination: <dx:ASPxLabel ID="lblStockId" runat="server" /></p>
    </dx:ASPxPanel>
</asp:Content>

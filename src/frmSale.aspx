<%@ Page Title="Sale" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmSale" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Sale</h2>
    <dx:ASPxTextBox ID="txtBillNo" runat="server" Caption="Bill no.:" />
    <dx:ASPxButton ID="ASPxButton4" runat="server" Text="Load" OnClick="ASPxButton4_Click" />
    <dx:ASPxButton ID="ASPxButton6" runat="server" Text="Refresh" />
    <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="Date:" />
    <dx:ASPxComboBox ID="cmbAccount" runat="server" Caption="Customer:" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id"
        AutoPostBack="true" OnSelectedIndexChanged="cmbAccount_SelectedIndexChanged" />
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
        SelectCommand='select id as "Id", name as "Name" from account order by name' />
    <dx:ASPxTextBox ID="txtCustName" runat="server" Caption="Customer name:" />
    <dx:ASPxLabel ID="lblPur0" runat="server" Text="Limit:" />
    <dx:ASPxLabel ID="lblLimit" runat="server" />
    <dx:ASPxLabel ID="lblPur1" runat="server" Text="Dues:" />
    <dx:ASPxLabel ID="lblDues" runat="server" />
    <dx:ASPxComboBox ID="cmbItems" runat="server" Caption="Item:" DataSourceID="SqlDataSource1" TextField="Item" ValueField="Id"
        AutoPostBack="true" OnTextChanged="cmbItems_TextChanged" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
        SelectCommand='select s.id as "Id", p.productnameur || &#39; - &#39; || a.name as "Item", s.accountid as "AccountId", s.finalquantity as "FinalQuantity"
            from stock s join product p on p.id = s.productid join account a on a.id = s.accountid order by 2, s.id' />
    <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Purchase price:" />
    <dx:ASPxLabel ID="lblPur" runat="server" />
    <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Sale price:" AssociatedControlID="txtSale" />
    <dx:ASPxTextBox ID="txtSale" runat="server" />
    <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Quantity:" AssociatedControlID="txtQty" />
    <dx:ASPxTextBox ID="txtQty" runat="server" />
    <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Discount:" AssociatedControlID="txtDiscount" />
    <dx:ASPxTextBox ID="txtDiscount" runat="server" />
    <dx:ASPxLabel ID="lblAddExpen" runat="server" Text="Added expense:" AssociatedControlID="txtAddExpen" />
    <dx:ASPxTextBox ID="txtAddExpen" runat="server" Text="0" />
    <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Add" OnClick="ASPxButton1_Click" />
    <dx:ASPxLabel ID="lblStatus" runat="server" EnableViewState="false" />
    <dx:ASPxButton ID="ASPxButton2" runat="server" Text="Remove" OnClick="ASPxButton2_Click" />
    <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Print" OnClick="ASPxButton3_Click" />
    <dx:ASPxLabel ID="lblGridId" runat="server" />
    <dx:ASPxLabel ID="lblProject" runat="server" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id"
        OnSelectionChanged="ASPxGridView1_SelectionChanged" OnRowDeleted="ASPxGridView1_RowDeleted" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
        SelectCommand='select d.id as "Id", p.productnameur as "Item", d.quantity as "Quantity", d.saleprice as "SalePrice", d.discount as "Discount",
            d.addexpense as "AddExpense", d.total as "Total"
            from saledetail d left join stock s on s.id = d.stockid left join product p on p.id = s.productid where d.saleinvid = @id order by d.id'>
        <SelectParameters>
            <asp:ControlParameter Name="id" ControlID="txtBillNo" PropertyName="Text" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h3>Charges</h3>
        <dx:ASPxComboBox ID="cmbCharges" runat="server" Caption="Charge:">
            <Items>
                <asp:ListItem Text="Freight" />
                <asp:ListItem Text="Labour" />
                <asp:ListItem Text="Packing" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxTextBox ID="txtChargesAm" runat="server" Caption="Amount:" />
        <dx:ASPxButton ID="ASPxButton5" runat="server" Text="Add charge" OnClick="ASPxButton5_Click" />
        <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource4" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource4" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", title as "Title", amount as "Amount" from saleinvecharges where saleinvid = @id order by id'>
            <SelectParameters>
                <asp:ControlParameter Name="id" ControlID="txtBillNo" PropertyName="Text" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

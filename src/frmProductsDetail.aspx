<%@ Page Title="Purchase bill" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmProductsDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Purchase bill</h2>
        <p>Location: <asp:Label ID="lblProjects" runat="server" /></p>
        <dx:ASPxTextBox ID="txtBillNo" runat="server" Caption="Bill no.:" />
        <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Open bill" OnClick="ASPxButton3_Click" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="Date:" />
        <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Supplier:" AssociatedControlID="cmbAccount" />
        <dx:ASPxComboBox ID="cmbAccount" runat="server" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Location:" AssociatedControlID="cmbProjectId" />
        <dx:ASPxComboBox ID="cmbProjectId" runat="server" DataSourceID="SqlDataSource4" TextField="Name" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource4" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name" from account order by name, id' />
        <dx:ASPxLabel ID="ASPxLabel3" runat="server" Text="Product:" AssociatedControlID="cmbItems" />
        <dx:ASPxComboBox ID="cmbItems" runat="server" DataSourceID="SqlDataSource1" TextField="ProductNameUr" ValueField="Id" />
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", productnameur as "ProductNameUr" from product order by productnameur, id' />
        <dx:ASPxComboBox ID="cmbUnit" runat="server" Caption="Unit:">
            <Items>
                <asp:ListItem Text="Pcs" />
                <asp:ListItem Text="Kg" />
                <asp:ListItem Text="Box" />
            </Items>
        </dx:ASPxComboBox>
        <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Quantity:" AssociatedControlID="txtQty" />
        <dx:ASPxTextBox ID="txtQty" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Purchase price:" AssociatedControlID="txtPurchase" />
        <dx:ASPxTextBox ID="txtPurchase" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Sale price:" AssociatedControlID="txtSale" />
        <dx:ASPxTextBox ID="txtSale" runat="server" />
        <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Add" OnClick="ASPxButton1_Click" />
        <dx:ASPxButton ID="ASPxButton2" runat="server" Text="Remove" OnClick="ASPxButton2_Click" />
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" OnSelectionChanged="ASPxGridView1_SelectionChanged" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select d.id as "Id", p.productnameur as "Product", d.quantity as "Quantity", d.purchaseprice as "PurchasePrice",
                d.sellprice as "SellPrice", d.total as "Total"
                from productdetail d join product p on p.id = d.productid where d.purchaseinvid = @billNo order by d.id'>
            <SelectParameters>
                <asp:ControlParameter Name="billNo" ControlID="txtBillNo" PropertyName="Text" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

<%@ Page Title="Order list" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmOrderLIst" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <dx:ASPxPanel ID="ASPxPanel1" runat="server">
                <h2>Order list</h2>
                <dx:ASPxLabel ID="lblGridId" runat="server" />
                <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="Date:" />
                <dx:ASPxTextBox ID="txtBillNo" runat="server" Caption="Order no.:" />
                <dx:ASPxButton ID="ASPxButton4" runat="server" Text="Load" OnClick="ASPxButton4_Click" />
                <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Supplier:" AssociatedControlID="cmbAccount" />
                <dx:ASPxComboBox ID="cmbAccount" runat="server" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" />
                <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
                    SelectCommand='select id as "Id", name as "Name" from account order by name' />
                <dx:ASPxLabel ID="lblOrderNo" runat="server" />
                <dx:ASPxLabel ID="ASPxLabel6" runat="server" Text="Item:" AssociatedControlID="cmbItems" />
                <dx:ASPxComboBox ID="cmbItems" runat="server" DataSourceID="SqlDataSource1" TextField="Item" ValueField="Id"
                    AutoPostBack="true" OnTextChanged="cmbItems_TextChanged" />
                <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Quantity:" AssociatedControlID="txtQty" />
                <dx:ASPxTextBox ID="txtQty" runat="server" />
                <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Price:" AssociatedControlID="txtPrice" />
                <dx:ASPxTextBox ID="txtPrice" runat="server" />
                <dx:ASPxTextBox ID="txtDesc" runat="server" Caption="Description:" />
                <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Add" OnClick="ASPxButton1_Click" />
                <dx:ASPxButton ID="ASPxButton2" runat="server" Text="Remove" OnClick="ASPxButton2_Click" />
                <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Print" OnClick="ASPxButton3_Click" />
                <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id"
                    OnSelectionChanged="ASPxGridView1_SelectionChanged" OnRowDeleted="ASPxGridView1_RowDeleted" />
                <dx:ASPxLabel ID="lblProject" runat="server" />
                <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
                    SelectCommand='select o.id as "Id", p.productnameur as "Item", o.qty as "Qty", o.priceest as "PriceEst", o.qty * o.priceest as "Amount"
                        from orderlist o left join stock s on s.id = o.productid left join product p on p.id = s.productid
                        where o.ordernoid = @orderNoId order by o.id'>
                    <SelectParameters>
                        <asp:ControlParameter Name="orderNoId" ControlID="lblOrderNo" PropertyName="Text" Type="Int32" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
                    SelectCommand='select s.id as "Id", p.productnameur || &#39; - &#39; || coalesce(a.name, &#39;&#39;) as "Item", s.purchaseprice as "PurchasePrice"
                        from stock s join product p on p.id = s.productid left join account a on a.id = s.accountid order by 2, s.id' />
            </dx:ASPxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

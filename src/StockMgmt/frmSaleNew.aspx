<%@ Page Title="Sale" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmSaleNew" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Sale</h2>
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <dx:ASPxTextBox ID="txtBillNo" runat="server" Caption="Invoice no.:" />
            <dx:ASPxButton ID="btnLoad" runat="server" Text="Load" OnClick="btnLoad_Click" />
            <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="Date:" />
            <dx:ASPxComboBox ID="cmbAccount" runat="server" Caption="Customer:" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id"
                AutoPostBack="true" OnSelectedIndexChanged="ASPxComboBox2_SelectedIndexChanged" />
            <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
                SelectCommand='select id as "Id", name as "Name" from account order by name' />
            <dx:ASPxLabel ID="lblPur0" runat="server" Text="Limit:" />
            <dx:ASPxLabel ID="lblLimit" runat="server" />
            <dx:ASPxLabel ID="lblPur1" runat="server" Text="Dues:" />
            <dx:ASPxLabel ID="lblDues" runat="server" />
            <dx:ASPxTextBox ID="txtCustName" runat="server" Caption="Customer name:" />
            <dx:ASPxButton ID="btnSaveCust" runat="server" Text="Save name" OnClick="btnSaveCust_Click" />
            <dx:ASPxComboBox ID="cmbItems" runat="server" Caption="Item:" DataSourceID="SqlDataSource1" TextField="Item" ValueField="Id"
                AutoPostBack="true" OnSelectedIndexChanged="cmbItems_SelectedIndexChanged" OnTextChanged="cmbItems_TextChanged" />
            <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
                SelectCommand='select s.id as "Id", p.productnameur || &#39; - &#39; || a.name as "Item", s.accountid as "AccountId", s.finalquantity as "FinalQuantity"
                    from stock s join product p on p.id = s.productid join account a on a.id = s.accountid order by 2, s.id' />
            <dx:ASPxTextBox ID="txtSale" runat="server" Caption="Sale price:" />
            <dx:ASPxTextBox ID="txtAddExpen" runat="server" Caption="Added expense:" />
            <dx:ASPxTextBox ID="txtQty" runat="server" Caption="Quantity:" />
            <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Add" OnClick="ASPxButton1_Click" />
            <dx:ASPxButton ID="ASPxButton2" runat="server" Text="Remove" OnClick="ASPxButton2_Click" />
            <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Print" OnClick="ASPxButton3_Click" />
            <dx:ASPxButton ID="btnCashReceived" runat="server" Text="Cash received" OnClick="btnCashReceive_Click" />
            <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Total:" />
            <dx:ASPxLabel ID="lblTotal" runat="server" />
            <dx:ASPxLabel ID="lblStatus" runat="server" EnableViewState="false" />
            <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id"
                OnSelectionChanged="ASPxGridView1_SelectionChanged" OnRowDeleted="ASPxGridView1_RowDeleted" />
            <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
                SelectCommand='select d.id as "Id", p.productnameur as "Item", d.quantity as "Quantity", d.saleprice as "SalePrice",
                    d.addexpense as "AddExpense", d.total as "Total"
                    from saledetail d left join stock s on s.id = d.stockid left join product p on p.id = s.productid where d.saleinvid = @id order by d.id'>
                <SelectParameters>
                    <asp:ControlParameter Name="id" ControlID="lblBillId" PropertyName="Text" Type="Int32" />
                </SelectParameters>
            </asp:SqlDataSource>
            <dx:ASPxLabel ID="lblGridId" runat="server" />
            <dx:ASPxLabel ID="lblProject" runat="server" />
            <dx:ASPxLabel ID="lblBillId" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <dx:ASPxPopupControl ID="ASPxPopupControl1" runat="server" />
</asp:Content>

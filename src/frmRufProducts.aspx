<%@ Page Title="Transfer bill" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmRufProducts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager2" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <dx:ASPxPanel ID="ASPxPanel1" runat="server">
                <h2>Transfer bill</h2>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <dx:ASPxLabel ID="ASPxLabel10" runat="server" Text="Supplier:" AssociatedControlID="cmbAccount" />
                        <dx:ASPxComboBox ID="cmbAccount" runat="server" DataSourceID="SqlDataSource3" TextField="Name" ValueField="Id" />
                        <dx:ASPxLabel ID="ASPxLabel12" runat="server" Text="Destination:" AssociatedControlID="ASPxComboBox1" />
                        <dx:ASPxComboBox ID="ASPxComboBox1" runat="server" DataSourceID="SqlDataSource5" TextField="Name" ValueField="Id"
                            OnSelectedIndexChanged="ASPxComboBox1_SelectedIndexChanged" />
                        <dx:ASPxLabel ID="ASPxLabel13" runat="server" Text="Description:" AssociatedControlID="txtPurDetail0" />
                        <dx:ASPxTextBox ID="txtPurDetail0" runat="server" />
                        <dx:ASPxLabel ID="ASPxLabel14" runat="server" Text="Bill no.:" AssociatedControlID="txtBillNo" />
                        <dx:ASPxTextBox ID="txtBillNo" runat="server" />
                        <dx:ASPxButton ID="ASPxButton5" runat="server" Text="Load bill" OnClick="ASPxButton5_Click" />
                        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
                            SelectCommand='select id as "Id", name as "Name" from account order by name' />
                        <asp:SqlDataSource ID="SqlDataSource5" runat="server" ProviderName="Npgsql"
                            SelectCommand='select id as "Id", name as "Name" from account order by name' />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Product:" AssociatedControlID="cmbItems" />
                <dx:ASPxComboBox ID="cmbItems" runat="server" DataSourceID="SqlDataSource4" TextField="ProductNameUr" ValueField="Id"
                    AutoPostBack="true" OnTextChanged="cmbItems_TextChanged" />
                <asp:SqlDataSource ID="SqlDataSource4" runat="server" ProviderName="Npgsql"
                    SelectCommand='select id as "Id", productnameur as "ProductNameUr" from product order by productnameur' />
                <dx:ASPxLabel ID="ASPxLabel11" runat="server" Text="Detail:" AssociatedControlID="txtPurDetail" />
                <dx:ASPxTextBox ID="txtPurDetail" runat="server" />
                <dx:ASPxLabel ID="ASPxLabel4" runat="server" Text="Quantity:" AssociatedControlID="txtQty" />
                <dx:ASPxTextBox ID="txtQty" runat="server" />
                <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="Currency:" AssociatedControlID="cmbUnit" />
                <dx:ASPxComboBox ID="cmbUnit" runat="server">
                    <Items>
                        <asp:ListItem Text="Rs" Selected="True" />
                        <asp:ListItem Text="$" />
                    </Items>
                </dx:ASPxComboBox>
                <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="Rate:" AssociatedControlID="txtCurRate" />
                <dx:ASPxTextBox ID="txtCurRate" runat="server" />
                <dx:ASPxLabel ID="ASPxLabel5" runat="server" Text="Price:" AssociatedControlID="txtPrice" />
                <dx:ASPxTextBox ID="txtPrice" runat="server" />
                <p>Location: <dx:ASPxLabel ID="lblProjects" runat="server" /></p>
                <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Add line" OnClick="ASPxButton1_Click" />
                <dx:ASPxButton ID="ASPxButton2" runat="server" Text="Delete line" OnClick="ASPxButton2_Click" />
                <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
                    SelectCommand='select t.id as "Id", t.projectid as "ProjectId", t.accountid as "AccountId", p.productnameur as "Product",
                        t.qty as "Qty", t.traqty as "traQty", t.unit as "Unit", t.rate as "Rate", t.price as "Price", t.buydetail as "BuyDetail"
                        from transfor t join transferbill b on b.id = t.transferbillid left join product p on p.id = t.productid
                        where b.billno = @billNo and t.status = @status order by t.id'>
                    <SelectParameters>
                        <asp:ControlParameter Name="billNo" ControlID="txtBillNo" PropertyName="Text" Type="Int32" />
                        <asp:Parameter Name="status" DefaultValue="خرید" Type="String" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <dx:ASPxLabel ID="ASPxLabel9" runat="server" Text="Selected line:" AssociatedControlID="lblGridId" />
                <dx:ASPxLabel ID="lblGridId" runat="server" />
                <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id">
                    <Templates>
                        <DetailRow>
                            <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource6" KeyFieldName="Id"
                                OnBeforePerformDataSelect="ASPxGridView1_BeforePerformDataSelect" OnSelectionChanged="ASPxGridView1_SelectionChanged" />
                        </DetailRow>
                    </Templates>
                </dx:ASPxGridView>
                <asp:SqlDataSource ID="SqlDataSource6" runat="server" ProviderName="Npgsql"
                    SelectCommand='select t.id as "Id", t.productid as "ProductId", t.date as "Date", t.qty as "Qty", t.traqty as "traQty",
                        t.qty * t.price as "Amount", a.name as "Supplier", a1.name as "Destination"
                        from transfor t left join account a on a.id = t.accountid left join account a1 on a1.id = t.accountid1
                        where t.id = @Id'>
                    <SelectParameters>
                        <asp:SessionParameter Name="Id" SessionField="Id" Type="Int32" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <dx:ASPxPopupControl ID="ASPxPopupControl1" runat="server">
                    Delete the selected line?
                    <dx:ASPxButton ID="ASPxButton3" runat="server" Text="No" OnClick="ASPxButton3_Click" />
                    <dx:ASPxButton ID="ASPxButton4" runat="server" Text="Yes" OnClick="ASPxButton4_Click" />
                </dx:ASPxPopupControl>
            </dx:ASPxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

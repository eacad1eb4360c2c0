<%@ Page Title="Transfer" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmTransfor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <dx:ASPxPanel ID="ASPxPanel1" runat="server">
                <h2>Transfer</h2>
                <p>Location: <dx:ASPxLabel ID="lblProjects" runat="server" /> <dx:ASPxLabel ID="lblStock" runat="server" Text="Stock" /></p>
                <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id">
                    <Templates>
                        <DetailRow>
                            <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="ChildToParrent" KeyFieldName="Id"
                                OnBeforePerformDataSelect="ASPxGridView1_BeforePerformDataSelect" OnSelectionChanged="ASPxGridView1_SelectionChanged" />
                        </DetailRow>
                    </Templates>
                </dx:ASPxGridView>
                <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
                    SelectCommand='select t.id as "Id", t.projectid as "ProjectId", t.accountid as "AccountId", b.billno as "BillNo", p.productnameur as "Product",
                        t.qty as "Qty", t.traqty as "traQty", a.name as "Supplier", a1.name as "Destination"
                        from transfor t left join transferbill b on b.id = t.transferbillid left join product p on p.id = t.productid
                        left join account a on a.id = t.accountid left join account a1 on a1.id = t.accountid1
                        where t.transforid is null order by t.id' />
                <asp:SqlDataSource ID="ChildToParrent" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:IxvoNorSSAConnectionString %>"
                    SelectCommand='select t.id as "Id", t.productid as "ProductId", p.desc1 as "Desc1", t.status as "Status", t.qty as "Qty", t.traqty as "traQty",
                        a1.name as "Destination", t.expanse as "Expanse", t.date as "Date"
                        from transfor t left join product p on p.id = t.productid left join account a1 on a1.id = t.accountid1
                        where t.id = @Id or t.transforid = @Id order by t.id'>
                    <SelectParameters>
                        <asp:SessionParameter Name="Id" SessionField="Id" Type="Int32" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <p>Line: <dx:ASPxLabel ID="lblGridId" runat="server" /> Product: <dx:ASPxLabel ID="lblProductId" runat="server" />
                    Purchase bill: <dx:ASPxLabel ID="lblInvId" runat="server" /></p>
                <dx:ASPxComboBox ID="ASPxComboBox2" runat="server" Caption="From:" DataSourceID="SqlDataSource7" TextField="Name" ValueField="Id" />
                <asp:SqlDataSource ID="SqlDataSource7" runat="server" ProviderName="Npgsql"
                    SelectCommand='select id as "Id", name as "Name" from account order by name' />
                <dx:ASPxComboBox ID="ASPxComboBox1" runat="server" Caption="To:" DataSourceID="SqlDataSource6" TextField="Name" ValueField="Id" />
                <asp:SqlDataSource ID="SqlDataSource6" runat="server" ProviderName="Npgsql"
                    SelectCommand='select id as "Id", name as "Name" from account order by name' />
                <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
                    SelectCommand='select s.id as "Id", s.productid as "ProductId", s.finalquantity as "FinalQuantity", s.purchaseprice as "PurchasePrice"
                        from stock s where s.accountid = @accountId order by s.id'>
                    <SelectParameters>
                        <asp:ControlParameter Name="accountId" ControlID="ASPxComboBox1" PropertyName="Value" Type="Int32" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <dx:ASPxTextBox ID="txtQty" runat="server" Caption="Quantity:" />
                <dx:ASPxCheckBox ID="checkBoxStock" runat="server" Text="Expense" AutoPostBack="true" OnCheckedChanged="checkBoxStock_CheckedChanged" />
                <dx:ASPxPanel ID="ASPxPanel2" runat="server" Enabled="false">
                    <dx:ASPxTextBox ID="txtQty0" runat="server" Caption="Expense per unit:" />
                    <dx:ASPxComboBox ID="cmbUnit" runat="server" Caption="Currency:">
                        <Items>
                            <asp:ListItem Text="Rs" Selected="True" />
                            <asp:ListItem Text="$" />
                        </Items>
                    </dx:ASPxComboBox>
                    <dx:ASPxTextBox ID="txtCurRate" runat="server" Caption="Rate:" />
                    <dx:ASPxComboBox ID="cmbExpanse" runat="server" Caption="Expense account:" DataSourceID="SqlDataSource5" TextField="Name" ValueField="Id" />
                    <asp:SqlDataSource ID="SqlDataSource5" runat="server" ProviderName="Npgsql"
                        SelectCommand='select id as "Id", name as "Name" from account order by name' />
                    <dx:ASPxTextBox ID="txtPurDetail" runat="server" Caption="Detail:" />
                    <dx:ASPxTextBox ID="txtSalePr" runat="server" Caption="Sale price:" />
                </dx:ASPxPanel>
                <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Send" OnClick="ASPxButton1_Click" />
                <dx:ASPxButton ID="ASPxBtnDetail" runat="server" Text="Moves" OnClick="ASPxBtnDetail_Click" />
                <dx:ASPxPopupControl ID="ASPxPopupControl1" runat="server">
                    <dx:PopupControlContentControl ID="PopupControlContentControl1" runat="server">
                        <dx:ASPxGridView ID="ASPxGridView3" runat="server" DataSourceID="SqlDataSource8" KeyFieldName="Id" />
                        <asp:SqlDataSource ID="SqlDataSource8" runat="server" ProviderName="Npgsql"
                            SelectCommand='select t.id as "Id", t.status as "Status", t.qty as "Qty", t.traqty as "traQty", a1.name as "Destination", t.date as "Date"
                                from transfor t left join account a1 on a1.id = t.accountid1 where t.transforid = @transforId order by t.id'>
                            <SelectParameters>
                                <asp:ControlParameter Name="transforId" ControlID="lblGridId" PropertyName="Text" Type="Int32" />
                            </SelectParameters>
                        </asp:SqlDataSource>
                    </dx:PopupControlContentControl>
                </dx:ASPxPopupControl>
            </dx:ASPxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

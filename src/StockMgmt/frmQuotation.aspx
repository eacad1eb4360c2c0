<%@ Page Title="Quotation" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmQuotation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Quotation</h2>
            <dx:ASPxTextBox ID="txtBillNo" runat="server" Caption="Quotation no.:" />
            <dx:ASPxButton ID="btnLoad" runat="server" Text="Load" OnClick="btnLoad_Click" />
            <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="Date:" />
            <dx:ASPxTextBox ID="txtCustName" runat="server" Caption="Customer:" />
            <dx:ASPxTextBox ID="txtDescrip" runat="server" Caption="Description:" />
            <dx:ASPxTextBox ID="txtQty" runat="server" Caption="Quantity:" />
            <dx:ASPxTextBox ID="txtSale" runat="server" Caption="Price:" />
            <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Add" OnClick="ASPxButton1_Click" />
            <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Print" OnClick="ASPxButton3_Click" />
            <dx:ASPxLabel ID="ASPxLabel1" runat="server" Text="Lines:" AssociatedControlID="ASPxGridView1" />
            <dx:ASPxLabel ID="lblGridId" runat="server" />
            <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id"
                OnSelectionChanged="ASPxGridView1_SelectionChanged" OnRowDeleted="ASPxGridView1_RowDeleted">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <dx:ASPxButton ID="btnDelete" runat="server" Text="Delete" CommandArgument='<%# Eval("Id") %>' OnClick="btnDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </dx:ASPxGridView>
            <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
                SelectCommand='select id as "Id", sn as "SN", itemdescrip as "ItemDescrip", qty as "Qty", price as "Price", qty * price as "Amount"
                    from quotation where quotationno = @quotationNo order by sn, id'>
                <SelectParameters>
                    <asp:ControlParameter Name="quotationNo" ControlID="txtBillNo" PropertyName="Text" Type="Int32" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

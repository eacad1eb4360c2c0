<%@ Page Title="Transfer expense detail" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmTransfExpDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <h2>Transfer lines</h2>
            <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
            <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:IxvoNorSSAConnectionString %>"
                SelectCommand='select t.id as "Id", p.productnameur as "Product", t.status as "Status", t.qty as "Qty", t.traqty as "traQty",
                    t.rate as "Rate", t.price as "Price", t.expanse as "Expanse", a.name as "Supplier", a1.name as "Destination", t.date as "Date"
                    from transfor t left join product p on p.id = t.productid left join account a on a.id = t.accountid
                    left join account a1 on a1.id = t.accountid1 order by t.id' />
            <h2>Expenses</h2>
            <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" />
            <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
                SelectCommand='select e.id as "Id", e.transforid as "transforId", a.name as "Account", e.detail as "Detail", e.expanse as "Expanse",
                    e.currency as "Currency", e.rate as "Rate", e.total as "Total", e.date as "Date"
                    from expansedetail e left join account a on a.id = e.accountid order by e.id' />
            <asp:Panel ID="pnlContainer" runat="server">
                <asp:Label ID="lblDynamic" runat="server" AssociatedControlID="txtDynamic" />
                <asp:TextBox ID="txtDynamic" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

<%@ Page Title="Sale invoices" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmSaleNews" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Sale invoices</h2>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:IxvoNorSSAConnectionString %>"
        SelectCommand='select i.id as "Id", i.invno as "InvNo", i.date as "Date", i.custname as "CustName", a.name as "Account",
            coalesce((select sum(d.total) from saledetail d where d.saleinvid = i.id), 0)
            + coalesce((select sum(c.amount) from saleinvecharges c where c.saleinvid = i.id), 0) as "Total"
            from saleinv i left join account a on a.id = i.accountid order by i.id desc' />
</asp:Content>

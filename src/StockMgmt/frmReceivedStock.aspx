<%@ Page Title="Received stock" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmReceivedStock" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Received stock</h2>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:IxvoNorSSAConnectionString %>"
        SelectCommand='select t.id as "Id", t.date as "Date", p.productnameur as "Product", t.qty as "Qty", t.price as "Price", t.expanse as "Expanse",
            a.name as "Supplier", a1.name as "Destination", t.transforid as "transforId"
            from transfor t left join product p on p.id = t.productid left join account a on a.id = t.accountid
            left join account a1 on a1.id = t.accountid1 where t.status = @status order by t.id'>
        <SelectParameters>
            <asp:Parameter Name="status" DefaultValue="پہنچ" Type="String" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>

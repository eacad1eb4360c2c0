<%@ Page Title="Order detail" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmOrderDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Order detail</h2>
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="From:" AssociatedControlID="ASPxDateEdit1" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="To:" AssociatedControlID="ASPxDateEdit2" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" />
        <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Show" OnClick="ASPxButton3_Click" />
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" OnSelectionChanged="ASPxGridView1_SelectionChanged" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:IxvoNorSSAConnectionString %>"
            SelectCommand='select o.id as "Id", n."order" as "Order", n.date as "Date", a.name as "Supplier", p.productnameur as "Item",
                o.qty as "Qty", o.priceest as "PriceEst", o.qty * o.priceest as "Amount"
                from orderlist o join orderno n on n.id = o.ordernoid left join account a on a.id = n.accountid
                left join stock s on s.id = o.productid left join product p on p.id = s.productid
                where n.date between @sDate and @eDate order by n."order", o.id'>
            <SelectParameters>
                <asp:ControlParameter Name="sDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
                <asp:ControlParameter Name="eDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql" ConnectionString="<%$ ConnectionStrings:IxvoNorSSAConnectionString %>"
            SelectCommand='select id as "Id", name as "Name" from account order by name' />
    </dx:ASPxPanel>
</asp:Content>

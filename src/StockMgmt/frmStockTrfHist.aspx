<%@ Page Title="Stock transfer history" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmStockTrfHist" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Stock transfer history</h2>
        <dx:ASPxLabel ID="lblProject" runat="server" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="From:" AutoPostBack="true" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Caption="To:" AutoPostBack="true" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" />
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select h.id as "Id", to_char(h.date, &#39;YYYY-MM-DD&#39;) as "Date", p.productnameur as "Product", a.name as "FromLocation",
                h.tostock as "ToStock", h.sentqty as "SentQty"
                from stocktransferhist h join stock s on s.id = h.stockid join product p on p.id = s.productid join account a on a.id = s.accountid
                where h.date::date between @fromDate::date and @toDate::date order by h.id'>
            <SelectParameters>
                <asp:ControlParameter Name="fromDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
                <asp:ControlParameter Name="toDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

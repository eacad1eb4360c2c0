<%@ Page Title="Sale by item" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmSaleIByItem" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <dx:ASPxPanel ID="ASPxPanel1" runat="server">
                <h2>Sale by item</h2>
                <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="From:" AssociatedControlID="ASPxDateEdit1" />
                <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" AutoPostBack="true" />
                <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="To:" AssociatedControlID="ASPxDateEdit2" />
                <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" AutoPostBack="true" />
                <dx:ASPxLabel ID="lblGridId" runat="server" />
                <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource3" KeyFieldName="Id" />
                <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
                    SelectCommand='select d.id as "Id", p.productnameur as "Item", i.invno as "InvNo", i.date as "Date", a.name as "Customer",
                        d.quantity as "Quantity", d.saleprice as "SalePrice", d.discount as "Discount", d.total as "Total"
                        from saleinv i join saledetail d on d.saleinvid = i.id join stock s on s.id = d.stockid join product p on p.id = s.productid
                        left join account a on a.id = i.accountid
                        where i.date between @sDate and @eDate order by p.productnameur, p.id, i.date, d.id'>
                    <SelectParameters>
                        <asp:ControlParameter Name="sDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
                        <asp:ControlParameter Name="eDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </dx:ASPxPanel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>

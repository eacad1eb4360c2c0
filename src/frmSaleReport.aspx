<%@ Page Title="Sale report" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmSaleReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Sale report</h2>
        <dx:ASPxLabel ID="ASPxLabel7" runat="server" Text="From:" AssociatedControlID="ASPxDateEdit1" />
        <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" AutoPostBack="true" />
        <dx:ASPxLabel ID="ASPxLabel8" runat="server" Text="To:" AssociatedControlID="ASPxDateEdit2" />
        <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" AutoPostBack="true" />
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxButton ID="ASPxButton3" runat="server" Text="Print" OnClick="ASPxButton3_Click" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" OnSelectionChanged="ASPxGridView1_SelectionChanged">
            <Templates>
                <DetailRow>
                    <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource3" KeyFieldName="Id" OnBeforePerformDataSelect="ASPxGridView2_BeforePerformDataSelect" />
                </DetailRow>
            </Templates>
        </dx:ASPxGridView>
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select i.id as "Id", i.invno as "InvNoNew", i.date as "Date", a.name as "Customer",
                coalesce((select sum(d.total) from saledetail d where d.saleinvid = i.id), 0)
                + coalesce((select sum(c.amount) from saleinvecharges c where c.saleinvid = i.id), 0) as "Total"
                from saleinv i left join account a on a.id = i.accountid
                where i.date between @sDate and @eDate order by i.date, i.id'>
            <SelectParameters>
                <asp:ControlParameter Name="sDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
                <asp:ControlParameter Name="eDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
            SelectCommand='select d.id as "Id", p.productnameur as "Item", d.quantity as "Quantity", d.saleprice as "SalePrice",
                d.discount as "Discount", d.total as "Total"
                from saledetail d left join stock s on s.id = d.stockid left join product p on p.id = s.productid
                where d.saleinvid = @InvId order by d.id'>
            <SelectParameters>
                <asp:SessionParameter Name="InvId" SessionField="InvId" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

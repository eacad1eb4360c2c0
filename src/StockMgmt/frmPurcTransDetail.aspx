<%@ Page Title="Purchase transfer detail" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmPurcTransDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Transfer lines</h2>
    <dx:ASPxDateEdit ID="ASPxDateEdit1" runat="server" Caption="From:" AutoPostBack="true" />
    <dx:ASPxDateEdit ID="ASPxDateEdit2" runat="server" Caption="To:" AutoPostBack="true" />
    <dx:ASPxGridView ID="ASPxGridView2" runat="server" DataSourceID="SqlDataSource1" KeyFieldName="Id">
        <Templates>
            <DetailRow>
                <dx:ASPxGridView ID="ASPxGridView3" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id"
                    OnBeforePerformDataSelect="ASPxGridView3_BeforePerformDataSelect" />
            </DetailRow>
        </Templates>
    </dx:ASPxGridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
        SelectCommand='select t.id as "Id", t.date as "Date", p.productnameur as "Product", t.status as "Status", t.qty as "Qty", t.traqty as "traQty",
            t.price as "Price", a.name as "Supplier", a1.name as "Destination"
            from transfor t left join product p on p.id = t.productid left join account a on a.id = t.accountid
            left join account a1 on a1.id = t.accountid1 where t.date between @fromDate and @toDate order by t.id'>
        <SelectParameters>
            <asp:ControlParameter Name="fromDate" ControlID="ASPxDateEdit1" PropertyName="Value" Type="DateTime" />
            <asp:ControlParameter Name="toDate" ControlID="ASPxDateEdit2" PropertyName="Value" Type="DateTime" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
        SelectCommand='select t.id as "Id", t.date as "Date", t.status as "Status", t.qty as "Qty", a1.name as "Destination"
            from transfor t left join account a1 on a1.id = t.accountid1 where t.transforid = @transferId order by t.id'>
        <SelectParameters>
            <asp:SessionParameter Name="transferId" SessionField="transferId" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>

<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online._Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Dashboard</h2>
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="Npgsql"
        SelectCommand="select to_char(i.date, 'YYYY-MM-DD') as &quot;Day&quot;, sum(d.total) as &quot;Sale&quot; from saleinv i join saledetail d on d.saleinvid = i.id where i.date between @sDate and @eDate group by 1 order by 1">
        <SelectParameters>
            <asp:SessionParameter Name="sDate" SessionField="sDate" Type="DateTime" />
            <asp:SessionParameter Name="eDate" SessionField="eDate" Type="DateTime" />
        </SelectParameters>
    </asp:SqlDataSource>
    <h3>Sales in the range</h3>
    <dx:ASPxComboBox ID="cmbDateRange" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cmbDateRange_SelectedIndexChanged">
        <Items>
            <asp:ListItem Text="This week" />
            <asp:ListItem Text="Last week" />
            <asp:ListItem Text="This month" />
            <asp:ListItem Text="Last month" />
            <asp:ListItem Text="This year" />
            <asp:ListItem Text="Last year" />
            <asp:ListItem Text="All time" />
        </Items>
    </dx:ASPxComboBox>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="Npgsql"
        SelectCommand="select id as &quot;Id&quot;, name as &quot;Name&quot; from project order by id" />
    <dx:ASPxComboBox ID="ASPxComboBox1" runat="server" DataSourceID="SqlDataSource1" ValueField="Id" TextField="Name" OnDataBound="ASPxComboBox1_DataBound" />
    <dxchartsui:WebChartControl ID="WebChartControl13" runat="server" DataSourceID="SqlDataSource3" />
    <h3>Sales of the last 30 days against the best month (%)</h3>
    <dx:ASPxGaugeControl ID="ASPxGaugeControl1" runat="server" />
    <h3>Dues by weeks since the last entry</h3>
    <asp:SqlDataSource ID="SqlDataSource4" runat="server" ProviderName="Npgsql"
        SelectCommand="select a.id as &quot;Id&quot;, a.name as &quot;Name&quot;, sum(d.debit - d.credit) as &quot;Balance&quot;, (current_date - max(d.date)::date) / 7 as &quot;weekConditional&quot; from account a join debitcredit d on d.accountid = a.id group by a.id, a.name having sum(d.debit - d.credit) &gt; 0 order by 4 desc" />
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource4" KeyFieldName="Id" OnHtmlRowPrepared="ASPxGridView1_HtmlRowPrepared" />
    <h3>Sales and purchases by month</h3>
    <asp:SqlDataSource ID="SqlDataSource5" runat="server" ProviderName="Npgsql"
        SelectCommand="select to_char(i.date, 'YYYY-MM') as &quot;Month&quot;, sum(d.total) as &quot;Sale&quot; from saleinv i join saledetail d on d.saleinvid = i.id group by 1 order by 1" />
    <asp:SqlDataSource ID="SqlDataSource6" runat="server" ProviderName="Npgsql"
        SelectCommand="select to_char(p.date, 'YYYY-MM') as &quot;Month&quot;, sum(d.total) as &quot;Purchase&quot; from purchaseinv p join productdetail d on d.purchaseinvid = p.id group by 1 order by 1" />
    <dxchartsui:WebChartControl ID="WebChartControl1" runat="server" DataSourceID="SqlDataSource5" />
    <h3>Stock by product</h3>
    <asp:SqlDataSource ID="SqlDataSource9" runat="server" ProviderName="Npgsql"
        SelectCommand="select coalesce(sum(finalquantity * purchaseprice), 0) as &quot;StockValue&quot; from stock" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
        SelectCommand="select p.productnameur as &quot;Product&quot;, sum(s.finalquantity) as &quot;Quantity&quot; from stock s join product p on p.id = s.productid group by p.productnameur order by 1" />
    <dxchartsui:WebChartControl ID="WebChartControl12" runat="server" DataSourceID="SqlDataSource2" />
    <dx:ASPxGaugeControl ID="ASPxGaugeControl2" runat="server" />
</asp:Content>

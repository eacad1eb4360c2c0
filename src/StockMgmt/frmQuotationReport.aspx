<%@ Page Title="Quotations" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.StockMgmt.frmQuotationReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Quotations</h2>
    <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="QuotationNo">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <dx:ASPxButton ID="btnDelete" runat="server" Text="Print" CommandArgument='<%# Eval("QuotationNo") %>' OnClick="btnDelete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </dx:ASPxGridView>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
        SelectCommand='select q.quotationno as "QuotationNo", q.date as "Date", q.name as "Name", t.lines as "Lines", t.total as "Total"
            from quotation q join (select quotationno, min(id) as firstid, count(*) as lines, sum(qty * price) as total from quotation group by quotationno) t on t.firstid = q.id
            order by q.quotationno' />
</asp:Content>

<%@ Page Title="Sale invoice" Language="C#" MasterPageFile="~/LightMaster.master" AutoEventWireup="true" Inherits="Online.XtraReportSaleInv1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxTextBox ID="txtBillNo" runat="server" Caption="Invoice no.:" AutoPostBack="true" OnTextChanged="txtBillNo_TextChanged" />
    <dx:ASPxDocumentViewer ID="ASPxDocumentViewer2" runat="server" OnLoad="ASPxDocumentViewer2_Load" />
</asp:Content>

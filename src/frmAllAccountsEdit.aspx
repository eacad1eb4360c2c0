<%@ Page Title="Edit accounts" Language="C#" MasterPageFile="~/MainMaster.master" AutoEventWireup="true" Inherits="Online.frmAllAccountsEdit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <h2>Edit accounts</h2>
        <dx:ASPxLabel ID="lblGridId" runat="server" />
        <dx:ASPxGridView ID="ASPxGridView1" runat="server" DataSourceID="SqlDataSource2" KeyFieldName="Id" AutoGenerateColumns="False">
            <Columns>
                <asp:CommandField ShowEditButton="True" />
                <asp:BoundField DataField="Id" HeaderText="Id" ReadOnly="True" />
                <asp:BoundField DataField="Name" HeaderText="Name" />
                <asp:BoundField DataField="CtcNo" HeaderText="Contact no." />
                <asp:BoundField DataField="Address" HeaderText="Address" />
                <asp:BoundField DataField="Desc" HeaderText="Description" />
                <asp:BoundField DataField="Type" HeaderText="Type" />
                <asp:BoundField DataField="Limit" HeaderText="Limit" />
            </Columns>
        </dx:ASPxGridView>
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="Npgsql"
            SelectCommand='select id as "Id", name as "Name", ctcno as "CtcNo", address as "Address", "desc" as "Desc", type as "Type", "limit" as "Limit" from account order by id'
            UpdateCommand='update account set name = @Name, ctcno = @CtcNo, address = @Address, "desc" = @Desc, type = @Type, "limit" = @Limit where id = @Id'>
            <UpdateParameters>
                <asp:Parameter Name="Name" Type="String" />
                <asp:Parameter Name="CtcNo" Type="String" />
                <asp:Parameter Name="Address" Type="String" />
                <asp:Parameter Name="Desc" Type="String" />
                <asp:Parameter Name="Type" Type="String" />
                <asp:Parameter Name="Limit" Type="Int32" />
                <asp:Parameter Name="Id" Type="Int32" />
            </UpdateParameters>
        </asp:SqlDataSource>
    </dx:ASPxPanel>
</asp:Content>

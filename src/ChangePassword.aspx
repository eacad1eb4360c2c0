<%@ Page Title="Change password" Language="C#" MasterPageFile="~/LightMaster.master" AutoEventWireup="true" Inherits="Online.ChangePassword" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Change password</h2>
    <dx:ASPxLabel ID="lblCurrentPassword" runat="server" Text="Current password:" AssociatedControlID="tbCurrentPassword" />
    <dx:ASPxTextBox ID="tbCurrentPassword" runat="server" TextMode="Password" />
    <dx:ASPxLabel ID="lblPassword" runat="server" Text="New password:" AssociatedControlID="tbPassword" />
    <dx:ASPxTextBox ID="tbPassword" runat="server" TextMode="Password" />
    <dx:ASPxLabel ID="lblConfirmPassword" runat="server" Text="Confirm new password:" AssociatedControlID="tbConfirmPassword" />
    <dx:ASPxTextBox ID="tbConfirmPassword" runat="server" TextMode="Password" />
    <dx:ASPxButton ID="btnChangePassword" runat="server" Text="Change password" OnClick="btnChangePassword_Click" />
</asp:Content>

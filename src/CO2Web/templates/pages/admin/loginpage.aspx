<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Web.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.LoginPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:PlaceHolder ID="LoginPlaceHolder" runat="server">
        <p><%= Translate("Username", "Login") %> <asp:TextBox ID="UsernameTextBox" runat="server" /></p>
        <p><%= Translate("Password", "Login") %> <asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" /></p>
        <asp:Button ID="LoginButton" runat="server" OnClick="LoginButton_Click" />
        <asp:Literal ID="WrongPasswordLiteral" runat="server" />
    </asp:PlaceHolder>
</asp:Content>

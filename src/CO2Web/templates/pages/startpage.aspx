<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Web.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.StartPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><%= Translate("Intro", "StartPage") %></p>
    <a href="imagepage.aspx"><%= Translate("Start page title", "Gallery") %></a>
</asp:Content>

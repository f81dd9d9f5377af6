<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Admin.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.Test" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:TreeView ID="tree" runat="server" />
    <p>
        <asp:Label ID="Label1" runat="server" AssociatedControlID="txtTitle" Text="Title" />
        <asp:TextBox ID="txtTitle" runat="server" />
    </p>
    <asp:Image ID="imgImage" runat="server" Visible="false" />
    <asp:FileUpload ID="fuImageUpload" runat="server" />
    <asp:Button ID="btnSave" runat="server" Text="Save" />
    <asp:Button ID="btnAddChild" runat="server" Text="Add child" />
</asp:Content>

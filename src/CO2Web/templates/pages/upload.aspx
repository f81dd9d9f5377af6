<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Admin.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Upload" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><%= Translate("Images", "Admin") %></h2>
    <asp:PlaceHolder ID="pcImage" runat="server" />
    <asp:FileUpload ID="fuImage" runat="server" />
    <asp:Button ID="btnUploadImage" runat="server" Text="Upload" />
    <h2><%= Translate("Thumbnails", "Admin") %></h2>
    <asp:PlaceHolder ID="pcThumbs" runat="server" />
    <asp:FileUpload ID="fuThumb" runat="server" />
    <asp:Button ID="btnUploadThumb" runat="server" Text="Upload" />
</asp:Content>

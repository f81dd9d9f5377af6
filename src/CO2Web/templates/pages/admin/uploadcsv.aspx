<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Admin.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.UploadCSV" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:FileUpload ID="CSVUpload" runat="server" />
    <asp:Button ID="CSVUploadButton" runat="server" OnClick="CSVUploadButton_Click" />
    <asp:Literal ID="StatusLiteral" runat="server" />
    <p><asp:Button ID="DownloadButton" runat="server" OnClick="DownloadButton_Click" /></p>
</asp:Content>

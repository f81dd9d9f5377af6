<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Web.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.ResultPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:PlaceHolder ID="pcCrumb" runat="server" />
    <h2><%: CurrentNode.ConcatTitle() %></h2>
    <h3><%: CurrentNode.ConcatTitleWithPerforation() %></h3>
    <img src="<%: ResultImageUrl(CurrentNode) %>" alt="" />
    <table>
        <tr><td><%= Translate("GWP raw materials", "Result") %></td><td><%= CurrentNode.GetGWPRaw() %></td><td><%= Percent(CurrentNode.GetGWPRaw(), CurrentNode.GetGWPTotal()) %> %</td></tr>
        <tr><td><%= Translate("GWP production and transport", "Result") %></td><td><%= CurrentNode.GetGWPConv() %></td><td><%= Percent(CurrentNode.GetGWPConv(), CurrentNode.GetGWPTotal()) %> %</td></tr>
        <tr><td><%= Translate("GWP total", "Result") %></td><td><%= CurrentNode.GetGWPTotal() %></td><td></td></tr>
    </table>
    <table>
        <tr><td><%= Translate("Paper", "Result") %></td><td><%= Round(CurrentNode.PaperWeight) %> g</td></tr>
        <tr><td><%= Translate("Aluminium", "Result") %></td><td><%= Round(CurrentNode.AluminiumWeight) %> g</td></tr>
        <tr><td><%= Translate("Plastic", "Result") %></td><td><%= Round(CurrentNode.PlasticWeight) %> g</td></tr>
        <tr><td><%= Translate("Biobased", "Result") %></td><td><%= Round(CurrentNode.BiobasedWeight) %> g</td></tr>
        <tr><td><%= Translate("Sleeve plus top", "Result") %></td><td><%= Round(CurrentNode.SleevePlusTopWeight) %> g</td></tr>
        <asp:PlaceHolder ID="CapOpeningPlaceHolder" runat="server">
        <tr><td><%= Translate("Cap opening", "Result") %></td><td><%= Round(CurrentNode.CapOpeningWeight) %> g</td></tr>
        </asp:PlaceHolder>
        <tr><td><%= Translate("Total weight", "Result") %></td><td><%= Round(CurrentNode.TotalWeight) %> g</td></tr>
    </table>
</asp:Content>

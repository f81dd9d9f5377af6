<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Web.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.ImagePage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:PlaceHolder ID="pcCrumb" runat="server" />
    <div>
        <asp:Repeater ID="fxSlides" runat="server">
            <ItemTemplate>
                <a href="?id=<%# Server.UrlEncode(Eval("ID").ToString()) %>"><img src="<%# ImageUrl((CO2Web.Library.Node)Container.DataItem) %>" alt="<%# HttpUtility.HtmlEncode(Eval("Title")) %>" /></a>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <div>
        <asp:Repeater ID="fxCarousel" runat="server">
            <ItemTemplate>
                <a href="?id=<%# Server.UrlEncode(Eval("ID").ToString()) %>"><img src="<%# ThumbUrl((CO2Web.Library.Node)Container.DataItem) %>" alt="" /><%# HttpUtility.HtmlEncode(Eval("Title")) %></a>
            </ItemTemplate>
        </asp:Repeater>
    </div>
</asp:Content>

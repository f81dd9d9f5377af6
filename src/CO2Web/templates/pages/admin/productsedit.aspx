<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Admin.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.ProductsEdit" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <input type="hidden" name="row_id" value="<%: Request["id"] %>" />
    <% for (int i = 1; i < DataFields.Count; i++) { %>
    <p><%: DataFields[i] %> <input name="field_<%= i %>" value="<%: DataValues != null && i <= DataValues.Length ? DataValues[i - 1] : "" %>" /></p>
    <% } %>
    <button type="button" id="save"><%= Translate("Save", "Admin") %></button>
    <script>
        $('#save').click(function () {
            $.post('productssave.aspx', $('[name=row_id], [name^=field_]').serialize(), function (answer) {
                if (answer == 'ok') location = 'products.aspx';
            });
        });
    </script>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Admin.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.Products" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <a href="productsedit.aspx"><%= Translate("New", "Admin") %></a>
    <asp:HiddenField ID="DeleteIndex" runat="server" />
    <table id="products"></table>
    <script>
        $('#products').DataTable({
            data: <%= GetDataJson() %>,
            columns: <%= GetColumnsJson() %>,
            columnDefs: [<%= GetColumnDefsJson() %>, {
                targets: 0,
                render: function (id) {
                    return id + ' <a href="productsedit.aspx?id=' + id + '"><%= Translate("Edit", "Admin") %></a> <a href="#" class="delete" data-id="' + id + '"><%= Translate("Delete", "Admin") %></a>';
                }
            }]
        });
        $('#products').on('click', '.delete', function () {
            var index = $('#<%= DeleteIndex.ClientID %>').val($(this).data('id')).val();
            if (confirm('<%= Translate("Delete this row?", "Admin") %>')) {
                $.get('productsdelete.aspx?id=' + index, function () { location.reload(); });
            }
            return false;
        });
    </script>
</asp:Content>

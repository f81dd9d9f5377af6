<%@ Page Language="C#" MasterPageFile="~/templates/masterpages/Admin.Master" AutoEventWireup="true" Inherits="CO2Web.Templates.Pages.Admin.Translations" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table id="translations"></table>
    <p>
        <input name="editgroup" id="editgroup" readonly="readonly" />
        <input name="editkey" id="editkey" readonly="readonly" />
        <textarea name="editvalue" id="editvalue"></textarea>
        <asp:Button ID="btnSave" runat="server" />
    </p>
    <script>
        var table = $('#translations').DataTable({
            data: <%= TableData() %>,
            columns: [{ title: 'Group' }, { title: 'Key' }, { title: 'Value' }, { visible: false }]
        });
        $('#translations').on('click', 'tr', function () {
            var row = table.row(this).data();
            $('#editgroup').val(row[0]);
            $('#editkey').val(row[1]);
            $('#editvalue').val(row[3]);
        });
    </script>
</asp:Content>

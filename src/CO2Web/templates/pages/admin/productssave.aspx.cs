using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class ProductsSave : BaseAdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The work happens in Render so that the response body is only "ok", with no page markup.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            var lines = File.ReadAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), System.Text.Encoding.UTF8);
            // The header decides how many fields are expected, numbered field_1 to field_N.
            var fieldCount = lines.First().Split(';').Count();

            if (string.IsNullOrEmpty(Request["row_id"]))
            {
                var toSave = new string[fieldCount];
                for (int i = 1; i <= fieldCount; i++)
                {
                    // A field missing from the request becomes null, which Join writes as an empty
                    // cell.
                    toSave[i - 1] = FieldValue(i);
                }
                // The new row is appended, so it gets the next index after the existing rows.
                File.AppendAllText(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), string.Join(";", toSave) + Environment.NewLine, new System.Text.UTF8Encoding());
            }
            else
            {
                var rowId = int.Parse(Request["row_id"]);
                var rows = lines.Select(x => x.Split(';')).ToArray();
                for (int i = 1; i <= fieldCount; i++)
                {
                    // Adding one skips the header line; only the first fieldCount cells of the row
                    // are replaced.
                    rows[rowId + 1][i - 1] = FieldValue(i);
                }
                File.WriteAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), rows.Select(x => string.Join(";", x)), new System.Text.UTF8Encoding());
            }
            writer.Write("ok");
        }

        /// <summary>
        /// The table has no quoting, so a separator or line break in a value is replaced; a missing
        /// field stays null.
        /// </summary>
        private string FieldValue(int i)
        {
            return Request["field_" + i]?.Replace(';', ',').Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}

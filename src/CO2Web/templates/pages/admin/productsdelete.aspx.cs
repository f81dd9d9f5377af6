/*
 * Deletes one product row from table.csv when an id is given and rewrites the whole file.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class ProductsDelete : BaseAdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Request["id"]))
                return;

            var rowId = int.Parse(Request["id"]);

            var lines = File.ReadAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), System.Text.Encoding.UTF8).ToList();

            // Adding one skips the header line, so id 0 removes the first data row.
            lines.RemoveAt(rowId + 1);
            
            // The file is rewritten as UTF-8, matching how it was read.
            File.WriteAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), lines, new System.Text.UTF8Encoding());
        }
    }
}

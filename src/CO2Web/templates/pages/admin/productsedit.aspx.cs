/*
 * Loads the header and, when an id is given, the matching data row of table.csv, so the edit form
 * can show one field per column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class ProductsEdit : BaseAdminPage
    {
        public List<string> DataFields { get; set; }

        public string[] DataValues { get; set; }

        protected override void OnInit(EventArgs e)
        {
            LoadData();
            base.OnInit(e);
        }

        private void LoadData()
        {
            var lines = File.ReadAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), System.Text.Encoding.UTF8);

            if (!string.IsNullOrEmpty(Request["id"]))
            {
                var rowId = int.Parse(Request["id"]);

                // Adding one skips the header line. DataValues has no ID cell, so each value sits
                // one position behind its name in DataFields, which starts with the added ID.
                var editRow = lines[rowId + 1];
                DataValues = editRow.Split(';');
            }

            DataFields = lines.First().Split(';').ToList();
            DataFields.Insert(0, "ID");
        }
    }
}

/*
 * Prepares the product table for the admin list page. OnInit reads table.csv, and the markup pulls
 * rows, column titles and column options as JSON. Each row gets a leading row number that matches
 * the rowId + 1 offset used by the edit, save and delete pages.
 */
using CO2Web.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class Products : BaseAdminPage
    {
        private string[] _dataHeader;
        private List<string[]> _dataRows = new List<string[]>();

        public List<string> DataFields { get; set; }

        protected override void OnInit(EventArgs e)
        {
            LoadData();

            base.OnInit(e);
        }

        private void LoadData()
        {
            // Read as UTF-8, as the save and delete pages write it.
            var lines = File.ReadAllLines(HttpContext.Current.Server.MapPath("~/App_Data/table.csv"), System.Text.Encoding.UTF8);

            DataFields = lines.First().Split(';').ToList();
            // An ID column goes first so the headers line up with the row number that the loop
            // below puts at the front of each row.
            DataFields.Insert(0, "ID");
            _dataHeader = DataFields.ToArray();

            var dataLines = lines.Skip(1).ToArray();            

            for(int i = 0;i < dataLines.Length;i++)
            {
                // Row 0 is the first line after the header. For example, data line A;B at index 2
                // becomes ["2","A","B"].
                _dataRows.Add((i + ";" + dataLines[i]).Split(';'));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        public string GetDataJson()
        {
            return JsonConvert.SerializeObject(_dataRows);
        }

        public string GetColumnsJson()
        {
            return JsonConvert.SerializeObject(_dataHeader.Select(x => new { title = x }).ToArray());
        }

        public string GetColumnDefsJson()
        {
            List<int> columns = new List<int>();
            columns.Add(0);
            // Column 0, the ID, and every column from index 8 on are listed as not orderable,
            // which leaves columns 1 to 7 out of the list.
            for(int i = 8;i < _dataHeader.Count();i++)
            {
                columns.Add(i);
            }
            return JsonConvert.SerializeObject(new
            {
                orderable = false,
                targets = columns
            });
        }
    }
}

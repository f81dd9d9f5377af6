/*
 * Admin page that lists every translation as JSON for the markup and saves one value posted back
 * in editgroup, editkey and editvalue.
 */
using CO2Web.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class Translations : BaseAdminPage
    {
        protected override void OnInit(EventArgs e)
        {
            btnSave.Click += new EventHandler(btnSave_Click);

            base.OnInit(e);
        }       

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Update throws when the group or key is not found, so only existing entries can be
            // edited.
            CO2Web.Library.Translations.Update(Request["editgroup"], Request["editkey"], Request["editvalue"]);
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Set in PreRender, after the click handler has run, so an edit to this entry shows on
            // the same postback.
            btnSave.Text = Translate("Save", "Admin");
            base.OnPreRender(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public string TableData()
        {
            List<string[]> lines = new List<string[]>();
            // The lock keeps Translate or Update on other requests from changing the lists while
            // they are walked.
            lock (CO2Web.Library.Translations.SyncRoot)
            {
                CO2Web.Library.Translations.EnsureLoaded();

                foreach(var group in CO2Web.Library.Translations.Groups)
                {
                    foreach(var trans in group.Translations)
                    {
                        // Each row holds the group, the key, a display value and the full value.
                        // The display value is HTML-encoded, and a 50-character value shows only
                        // its first 40 characters followed by "...".
                        lines.Add(new string[]
                        {
                            group.Name,
                            trans.Key,
                            trans.Value.Length > 40 ? HttpUtility.HtmlEncode(trans.Value.Substring(0, 40)) + "..." : HttpUtility.HtmlEncode(trans.Value),
                            trans.Value
                        });
                    }
                }
            }

            return JsonConvert.SerializeObject(lines);

        }
    }
}

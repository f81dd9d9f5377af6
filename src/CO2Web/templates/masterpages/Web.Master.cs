/*
 * Code-behind for the public master page. It exposes Translate so the markup can show shared
 * translation strings, which Translations creates and saves when they are missing.
 */
using CO2Web.Library;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.MasterPages
{
    public partial class Web : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected string Translate(string key, string group, params object[] parameters)
        {
            return Translations.Translate(key, group, parameters);
        }
    }
}

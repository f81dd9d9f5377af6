/*
 * Start page code-behind derived from BasePage, adding only an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages
{
    public partial class StartPage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

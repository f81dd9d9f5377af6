using System.Web.UI;
using System.Web.UI.WebControls;

using CO2Web.Templates.Controls.Client;
using CO2Web.Templates.Controls.Client.Cms;
using CO2Web.Templates.Controls.Client.Cms.ContentView;
using CO2Web.Shared;
using CO2Web.Shared.BD;
using CO2Web.Shared.Common;
using CO2Web.Templates.Controls.Common;

namespace CO2Web.Templates.Pages.Admin {
    /// <summary>
    /// Esta clase sirve de clase base para todas las paginas de administracion.
    /// </summary>
    public class BaseAdminPage : BasePage {

        /// <summary>
        /// Parameterless constructor lets ASP.NET instantiate derived admin pages; it adds no
        /// setup, so all shared behaviour comes from BasePage.
        /// </summary>
        public BaseAdminPage() {
        }
    }
}

using System.Web.UI;
using System.Web.UI.WebControls;

namespace CO2Web.Templates.Pages.Admin {
    /// <summary>
    /// Esta clase sirve de clase base para todas las paginas de administracion.
    /// </summary>
    public class BaseAdminPage : Pages.BaseAdminPage {

        /// <summary>
        /// Parameterless constructor lets ASP.NET instantiate derived admin pages; it adds no
        /// setup, so the login check and all shared behaviour come from Pages.BaseAdminPage.
        /// </summary>
        public BaseAdminPage() {
        }
    }
}

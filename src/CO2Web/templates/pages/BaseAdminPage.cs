using CO2Web.Library;
using System;
using System.Linq;
using System.Web;

namespace CO2Web.Templates.Pages
{
    /// <summary>
    /// Adds the extra layer of security to prevent not logged in users to access pages displayed from a code-behind.
    /// </summary>
    public class BaseAdminPage : BasePage
    {
        /// <summary>
        /// This is never read, so setting it does not skip the login check.
        /// </summary>
        public bool BypassLoginCheck { get; set; }

        /// <summary>
        /// The check runs before the page's own init and events, so unauthenticated requests never
        /// reach them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (!User.Identity.IsAuthenticated)
            {
                Response.Redirect("/templates/pages/admin/loginpage.aspx");
                Response.End();
            }
            base.OnInit(e);
        }
    }
}

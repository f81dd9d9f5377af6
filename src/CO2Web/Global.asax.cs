using System;
using System.Web;
using System.Web.Optimization;
using System.Web.Security;
using System.Web.SessionState;

namespace CO2Web
{
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Registers the script bundles at startup; the handlers below are empty hooks.
        /// </summary>
        void Application_Start(object sender, EventArgs e)
        {
            // Runs once per application domain, so the script bundles exist before the first page
            // asks for them.
            BundleConfig.RegisterBundles(BundleTable.Bundles);
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs

        }


    }
}

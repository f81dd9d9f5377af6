namespace CO2Web.Templates.Pages.Admin
{
    public partial class Translations
    {
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}

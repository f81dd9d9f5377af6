namespace CO2Web.Templates.Pages.Admin
{
    public partial class Products
    {
        protected global::System.Web.UI.WebControls.HiddenField DeleteIndex;
    }
}

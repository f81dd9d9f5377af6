namespace CO2Web.Templates.Pages
{
    public partial class ResultPage
    {
        protected global::System.Web.UI.WebControls.PlaceHolder pcCrumb;

        protected global::System.Web.UI.WebControls.PlaceHolder CapOpeningPlaceHolder;
    }
}

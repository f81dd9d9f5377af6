namespace CO2Web.Templates.Pages
{
    public partial class ImagePage
    {
        protected global::System.Web.UI.WebControls.PlaceHolder pcCrumb;

        protected global::System.Web.UI.WebControls.Repeater fxSlides;

        protected global::System.Web.UI.WebControls.Repeater fxCarousel;
    }
}

namespace CO2Web.Templates.Pages
{
    public partial class Upload
    {
        protected global::System.Web.UI.WebControls.PlaceHolder pcImage;

        protected global::System.Web.UI.WebControls.FileUpload fuImage;

        protected global::System.Web.UI.WebControls.Button btnUploadImage;

        protected global::System.Web.UI.WebControls.PlaceHolder pcThumbs;

        protected global::System.Web.UI.WebControls.FileUpload fuThumb;

        protected global::System.Web.UI.WebControls.Button btnUploadThumb;
    }
}

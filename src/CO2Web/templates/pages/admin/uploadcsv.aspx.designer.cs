namespace CO2Web.Templates.Pages.Admin
{
    public partial class UploadCSV
    {
        protected global::System.Web.UI.WebControls.FileUpload CSVUpload;

        protected global::System.Web.UI.WebControls.Button CSVUploadButton;

        protected global::System.Web.UI.WebControls.Literal StatusLiteral;

        protected global::System.Web.UI.WebControls.Button DownloadButton;
    }
}

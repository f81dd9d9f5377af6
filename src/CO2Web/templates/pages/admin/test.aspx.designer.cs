namespace CO2Web.Templates.Pages.Admin
{
    public partial class Test
    {
        protected global::System.Web.UI.WebControls.TreeView tree;

        protected global::System.Web.UI.WebControls.TextBox txtTitle;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Image imgImage;

        protected global::System.Web.UI.WebControls.FileUpload fuImageUpload;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Button btnAddChild;
    }
}

namespace CO2Web.Templates.Pages.Admin
{
    public partial class LoginPage
    {
        protected global::System.Web.UI.WebControls.PlaceHolder LoginPlaceHolder;

        protected global::System.Web.UI.WebControls.TextBox UsernameTextBox;

        protected global::System.Web.UI.WebControls.TextBox PasswordTextBox;

        protected global::System.Web.UI.WebControls.Button LoginButton;

        protected global::System.Web.UI.WebControls.Literal WrongPasswordLiteral;
    }
}

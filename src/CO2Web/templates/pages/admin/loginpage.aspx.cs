/*
 * Login form that checks the entered name and password with FormsAuthentication. On success it
 * issues an authentication cookie and sends the user to the product list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace CO2Web.Templates.Pages.Admin
{
    public partial class LoginPage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            LoginButton.Text = Translate("Login", "Login");
        }

        protected void LoginButton_Click(object sender, EventArgs e)
        {
            // Authenticate checks the name and password against the credentials stored in the
            // application configuration.
            if (FormsAuthentication.Authenticate(UsernameTextBox.Text, PasswordTextBox.Text))
            {
                // Passing false makes the cookie non-persistent, so it lasts only for the browser
                // session.
                FormsAuthentication.SetAuthCookie(UsernameTextBox.Text, false);
                Response.Redirect("/templates/pages/admin/products.aspx");
                Response.End();
            }
            else
            {
                // Wrong username or password, show error
                WrongPasswordLiteral.Text = Translate("Wrong password", "Login");
            }
        }
    }
}

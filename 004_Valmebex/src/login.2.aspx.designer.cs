public partial class member_login {
    protected global::System.Web.UI.WebControls.TextBox username;
    protected global::System.Web.UI.WebControls.TextBox password;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
}

public partial class To_Login {
    protected global::System.Web.UI.WebControls.TextBox u_name;
    protected global::System.Web.UI.WebControls.TextBox u_pass;
    protected global::System.Web.UI.WebControls.TextBox UserCode;
    protected global::System.Web.UI.WebControls.ImageButton Login;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

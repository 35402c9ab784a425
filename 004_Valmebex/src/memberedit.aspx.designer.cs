public partial class member_memberedit {
    protected global::System.Web.UI.WebControls.Label Lab_username;
    protected global::System.Web.UI.WebControls.TextBox nicheng;
    protected global::System.Web.UI.WebControls.TextBox password;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
}

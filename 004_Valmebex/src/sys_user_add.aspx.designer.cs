public partial class admin_sys_user_add {
    protected global::System.Web.UI.WebControls.TextBox txt_name;
    protected global::System.Web.UI.WebControls.TextBox txt_pass;
    protected global::System.Web.UI.WebControls.TextBox txt_nichen;
    protected global::System.Web.UI.WebControls.TextBox txt_email;
    protected global::System.Web.UI.WebControls.DropDownList drop_role;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

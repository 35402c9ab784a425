public partial class admin_user_sys_user_edit {
    protected global::System.Web.UI.WebControls.Label Lab_uname;
    protected global::System.Web.UI.WebControls.TextBox txt_pass;
    protected global::System.Web.UI.WebControls.TextBox txt_newpass;
    protected global::System.Web.UI.WebControls.TextBox txt_nichen;
    protected global::System.Web.UI.WebControls.TextBox txt_email;
    protected global::System.Web.UI.WebControls.DropDownList drop_role;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

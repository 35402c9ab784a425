public partial class admin_user_sys_role_member {
    protected global::System.Web.UI.WebControls.CheckBox Check_private;
    protected global::System.Web.UI.WebControls.CheckBoxList List_private;
    protected global::System.Web.UI.WebControls.CheckBox Check_info;
    protected global::System.Web.UI.WebControls.CheckBoxList List_info;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

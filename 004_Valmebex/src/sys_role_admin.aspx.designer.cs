public partial class admin_user_sys_role_admin {
    protected global::System.Web.UI.WebControls.CheckBox Check_sys;
    protected global::System.Web.UI.WebControls.CheckBoxList List_sys;
    protected global::System.Web.UI.WebControls.CheckBox Check_art;
    protected global::System.Web.UI.WebControls.CheckBoxList List_art;
    protected global::System.Web.UI.WebControls.CheckBox Check_htm;
    protected global::System.Web.UI.WebControls.CheckBoxList List_htm;
    protected global::System.Web.UI.WebControls.CheckBox Check_user;
    protected global::System.Web.UI.WebControls.CheckBoxList List_user;
    protected global::System.Web.UI.WebControls.CheckBox Check_mb;
    protected global::System.Web.UI.WebControls.CheckBoxList List_mb;
    protected global::System.Web.UI.WebControls.CheckBox Check_oh;
    protected global::System.Web.UI.WebControls.CheckBoxList List_oh;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

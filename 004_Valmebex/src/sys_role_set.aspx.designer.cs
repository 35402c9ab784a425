public partial class admin_user_sys_role_set {
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_group;
    protected global::System.Web.UI.WebControls.DropDownList Drop_role;
    protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

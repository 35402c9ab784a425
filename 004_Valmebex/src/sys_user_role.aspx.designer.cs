public partial class admin_user_sys_user_role {
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::Controls_FormPaging FormPaging1;
    protected global::System.Web.UI.WebControls.RadioButton Radio1;
    protected global::System.Web.UI.WebControls.RadioButton Radio2;
    protected global::System.Web.UI.WebControls.HiddenField hiddle_rid;
    protected global::System.Web.UI.WebControls.TextBox txt_rname;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

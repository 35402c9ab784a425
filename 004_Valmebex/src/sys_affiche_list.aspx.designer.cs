public partial class Admin_sys_affiche_list {
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::Controls_FormPaging FormPaging1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

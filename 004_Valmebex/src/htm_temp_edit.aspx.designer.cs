public partial class admin_htm_temp_edit {
    protected global::System.Web.UI.WebControls.TextBox temppath;
    protected global::System.Web.UI.WebControls.TextBox tempcontent;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

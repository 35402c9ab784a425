public partial class admin_htm_index {
    protected global::System.Web.UI.WebControls.TextBox temp_index;
    protected global::System.Web.UI.WebControls.Label Lab_info;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Admin_art_class_list {
    protected global::System.Web.UI.WebControls.Repeater Rep_column;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

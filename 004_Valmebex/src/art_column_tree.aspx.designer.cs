public partial class admin_art_column_tree {
    protected global::System.Web.UI.WebControls.RadioButtonList RadioSelect;
    protected global::System.Web.UI.WebControls.TreeView ColumnTree;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class admin_art_so_au_edit {
    protected global::System.Web.UI.WebControls.ListBox List_author;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.ListBox List_source;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.Repeater Repeater2;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Left {
    protected global::System.Web.UI.WebControls.Repeater Rep_Menu;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class admin_htm_tags_intro {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

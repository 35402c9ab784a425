public partial class ApplicationError {
    protected global::System.Web.UI.WebControls.Label Lab_url;
    protected global::System.Web.UI.WebControls.Label Lab_intro;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Main {
    protected global::System.Web.UI.WebControls.Label nicheng;
    protected global::System.Web.UI.WebControls.Label role;
    protected global::System.Web.UI.WebControls.Label UserCount;
    protected global::System.Web.UI.WebControls.Label Document;
    protected global::System.Web.UI.WebControls.Label Audit;
    protected global::System.Web.UI.WebControls.Label Comment;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

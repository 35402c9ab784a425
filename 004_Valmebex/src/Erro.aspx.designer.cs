public partial class Admin_Erro {
    protected global::System.Web.UI.WebControls.Label Lab;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor Href1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Member_Erro {
    protected global::System.Web.UI.WebControls.Label Lab;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor Href1;
}

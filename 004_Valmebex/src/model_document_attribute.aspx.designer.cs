public partial class admin_model_document_attribute {
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

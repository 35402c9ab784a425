public partial class admin_singlepage {
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Controls_FormPaging_Rep FormPaging_Rep1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

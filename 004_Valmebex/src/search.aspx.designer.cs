public partial class search_search {
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl FormPage;
    protected global::System.Web.UI.WebControls.Label searchtime;
    protected global::System.Web.UI.WebControls.Label searchtotal;
}

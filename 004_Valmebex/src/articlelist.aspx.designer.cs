public partial class member_articlelist {
    protected global::System.Web.UI.WebControls.TextBox keyword;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Controls_FormPaging_Rep FormPaging_Rep1;
}

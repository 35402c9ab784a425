public partial class admin_adclass {
    protected global::System.Web.UI.WebControls.GridView GVad;
    protected global::Controls_FormPaging FormPaging1;
    protected global::System.Web.UI.WebControls.TextBox acname;
    protected global::System.Web.UI.WebControls.TextBox acintro;
    protected global::System.Web.UI.WebControls.RadioButton actype_add;
    protected global::System.Web.UI.WebControls.RadioButton actype_edit;
    protected global::System.Web.UI.WebControls.HiddenField acid;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

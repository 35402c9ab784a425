public partial class admin_single_add {
    protected global::System.Web.UI.WebControls.TextBox stitle;
    protected global::System.Web.UI.WebControls.TextBox skeywords;
    protected global::System.Web.UI.WebControls.TextBox sintro;
    protected global::System.Web.UI.WebControls.TextBox stemplates;
    protected global::System.Web.UI.WebControls.TextBox spath;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class comment {
    protected global::System.Web.UI.WebControls.HyperLink cont_title;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hiddendocid;
    protected global::System.Web.UI.WebControls.Repeater Rep_Comment;
    protected global::Controls_FormPaging_Rep FormPaging_Rep1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

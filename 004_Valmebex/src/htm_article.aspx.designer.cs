public partial class admin_htm_article {
    protected global::System.Web.UI.WebControls.ListBox Column_List;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_Parent;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_All;
    protected global::System.Web.UI.WebControls.TextBox txtcount;
    protected global::System.Web.UI.WebControls.Label Lab_info;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

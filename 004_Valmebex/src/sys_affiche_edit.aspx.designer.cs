public partial class Admin_sys_affiche_edit {
    protected global::System.Web.UI.WebControls.TextBox aff_title;
    protected global::System.Web.UI.WebControls.TextBox aff_user;
    protected global::FredCK.FCKeditorV2.FCKeditor aff_content;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

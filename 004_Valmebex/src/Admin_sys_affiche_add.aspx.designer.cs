public partial class Admin_sys_affiche_add {
    protected global::System.Web.UI.WebControls.TextBox aff_title;
    protected global::System.Web.UI.WebControls.TextBox aff_user;
    protected global::FredCK.FCKeditorV2.FCKeditor aff_content;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::global_asax ApplicationInstance {
        get {
            return ((global::global_asax)(this.Context.ApplicationInstance));
        }
    }
}

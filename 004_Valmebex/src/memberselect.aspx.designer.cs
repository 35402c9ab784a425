public partial class member_memberselect {
    protected global::System.Web.UI.WebControls.Label Lab_user;
    protected global::System.Web.UI.WebControls.Label Lab_nc;
    protected global::System.Web.UI.WebControls.Label Lab_mail;
    protected global::System.Web.UI.WebControls.Label Lab_role;
    protected global::System.Web.UI.WebControls.Label Lab_login;
    protected global::System.Web.UI.WebControls.Label Lab_doc;
    protected global::System.Web.UI.WebControls.Label Lab_click;
    protected global::System.Web.UI.WebControls.Label Lab_top;
    protected global::System.Web.UI.WebControls.Label Lab_tread;
    protected global::System.Web.UI.WebControls.Label Lab_audit;
    protected global::System.Web.UI.WebControls.Label Lab_auditing;
}

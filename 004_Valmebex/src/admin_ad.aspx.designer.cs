public partial class admin_ad {
    protected global::System.Web.UI.WebControls.DropDownList Drop_adclass;
    protected global::System.Web.UI.WebControls.HiddenField adid;
    protected global::System.Web.UI.WebControls.TextBox txt_letter;
    protected global::System.Web.UI.WebControls.TextBox txt_pic;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.Button btn_save;
    protected global::System.Web.UI.WebControls.TextBox txt_js;
    protected global::System.Web.UI.WebControls.TextBox txt_url;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlTable edittab;
    protected global::System.Web.UI.WebControls.GridView GridView_ad;
    protected global::Controls_FormPaging FormPaging1;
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

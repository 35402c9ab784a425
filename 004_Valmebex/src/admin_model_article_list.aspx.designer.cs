public partial class admin_model_article_list {
    protected global::System.Web.UI.WebControls.DropDownList Drop_attribute;
    protected global::System.Web.UI.WebControls.TextBox keyword;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.DropDownList Drop_Cn1;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txt_time1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txt_time2;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Controls_FormPaging_Rep FormPaging_Rep1;
    protected global::System.Web.UI.WebControls.Button delete;
    protected global::System.Web.UI.WebControls.Button bt_audit;
    protected global::System.Web.UI.WebControls.DropDownList Drop_Col;
    protected global::System.Web.UI.WebControls.Button Bt_ColUp;
    protected global::System.Web.UI.WebControls.Button Button4;
    protected global::System.Web.UI.WebControls.Button Button5;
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

public partial class admin_model_article_edit {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.WebControls.HiddenField username;
    protected global::System.Web.UI.WebControls.TextBox doctitle;
    protected global::System.Web.UI.WebControls.CheckBox head;
    protected global::System.Web.UI.WebControls.CheckBox map;
    protected global::System.Web.UI.WebControls.CheckBox flash;
    protected global::System.Web.UI.WebControls.CheckBox commend;
    protected global::System.Web.UI.WebControls.DropDownList Drop_column;
    protected global::System.Web.UI.HtmlControls.HtmlInputText thumbnail;
    protected global::System.Web.UI.WebControls.TextBox author;
    protected global::System.Web.UI.WebControls.DropDownList Drop_author;
    protected global::System.Web.UI.WebControls.TextBox source;
    protected global::System.Web.UI.WebControls.DropDownList Drop_source;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::System.Web.UI.WebControls.CheckBox comment;
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton html_true;
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton html_false;
    protected global::System.Web.UI.WebControls.TextBox click;
    protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
    protected global::System.Web.UI.WebControls.TextBox keywords;
    protected global::System.Web.UI.WebControls.TextBox intro;
    protected global::System.Web.UI.WebControls.TextBox getcolor;
    protected global::System.Web.UI.WebControls.ImageButton bt_save;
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

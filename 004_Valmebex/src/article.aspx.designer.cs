public partial class member_article {
    protected global::System.Web.UI.WebControls.DropDownList Drop_column;
    protected global::System.Web.UI.WebControls.TextBox doctitle;
    protected global::System.Web.UI.WebControls.TextBox author;
    protected global::System.Web.UI.WebControls.TextBox source;
    protected global::System.Web.UI.HtmlControls.HtmlInputText thumbnail;
    protected global::System.Web.UI.WebControls.TextBox intro;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::System.Web.UI.WebControls.TextBox Check_code;
    protected global::System.Web.UI.WebControls.ImageButton bt_save;
}

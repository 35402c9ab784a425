public partial class admin_ad_add {
    protected global::System.Web.UI.WebControls.DropDownList Drop_adclass;
    protected global::System.Web.UI.WebControls.TextBox txt_letter;
    protected global::System.Web.UI.WebControls.TextBox txt_pic;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.Button btn_save;
    protected global::System.Web.UI.WebControls.TextBox txt_js;
    protected global::System.Web.UI.WebControls.TextBox txt_url;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

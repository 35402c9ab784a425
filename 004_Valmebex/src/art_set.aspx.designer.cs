public partial class Admin_art_set {
    protected global::System.Web.UI.WebControls.TextBox txt_path;
    protected global::System.Web.UI.WebControls.TextBox txt_type;
    protected global::System.Web.UI.WebControls.TextBox txt_size;
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio8;
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio9;
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio6;
    protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton Radio7;
    protected global::System.Web.UI.WebControls.TextBox txt_wenzi;
    protected global::System.Web.UI.WebControls.DropDownList DropColor;
    protected global::System.Web.UI.WebControls.TextBox txtcolor;
    protected global::System.Web.UI.WebControls.TextBox txtfontsize;
    protected global::System.Web.UI.WebControls.TextBox txt_img;
    protected global::System.Web.UI.WebControls.RadioButtonList RadioWz;
    protected global::System.Web.UI.WebControls.TextBox txt_width;
    protected global::System.Web.UI.WebControls.TextBox txt_height;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

public partial class Admin_art_class_edit {
    protected global::System.Web.UI.WebControls.Label Lab_id;
    protected global::System.Web.UI.WebControls.DropDownList Drop_parent;
    protected global::System.Web.UI.WebControls.TextBox cl_name;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_tg;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_xs;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_location;
    protected global::System.Web.UI.WebControls.Label parentpath;
    protected global::System.Web.UI.WebControls.TextBox cl_path;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_attribute;
    protected global::System.Web.UI.WebControls.RadioButtonList Radio_options;
    protected global::System.Web.UI.WebControls.TextBox txt_temp_index;
    protected global::System.Web.UI.WebControls.TextBox txt_temp_list;
    protected global::System.Web.UI.WebControls.TextBox txt_temp_cont;
    protected global::System.Web.UI.WebControls.TextBox def;
    protected global::System.Web.UI.WebControls.TextBox txt_list;
    protected global::System.Web.UI.WebControls.TextBox txt_content;
    protected global::System.Web.UI.WebControls.TextBox cl_url;
    protected global::System.Web.UI.WebControls.TextBox cl_keyword;
    protected global::System.Web.UI.WebControls.TextBox cl_intro;
    protected global::System.Web.UI.WebControls.TextBox cl_px;
    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

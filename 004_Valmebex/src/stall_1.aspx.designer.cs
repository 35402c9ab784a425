public partial class install_stall_1 {
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
    protected global::System.Web.UI.WebControls.TextBox TextBox10;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.HtmlControls.HtmlTable tab_start;
    protected global::System.Web.UI.HtmlControls.HtmlTable tab_end;
    protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}

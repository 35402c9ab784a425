public partial class affiche {
    protected global::System.Web.UI.WebControls.Repeater afflist;
    protected global::System.Web.UI.WebControls.Label afftitle;
    protected global::System.Web.UI.WebControls.Label affuser;
    protected global::System.Web.UI.WebControls.Label afftime;
    protected global::System.Web.UI.WebControls.Label affcontent;
}

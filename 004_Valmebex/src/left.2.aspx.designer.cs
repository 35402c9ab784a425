public partial class member_left {
    protected global::System.Web.UI.WebControls.Repeater Rep_parent;
}

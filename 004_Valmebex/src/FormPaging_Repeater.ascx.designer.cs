public partial class Controls_FormPaging_Rep {
    protected global::System.Web.UI.WebControls.Label RowCount;
    protected global::System.Web.UI.WebControls.Label PeIndex;
    protected global::System.Web.UI.WebControls.Label PageRowCount;
    protected global::System.Web.UI.WebControls.LinkButton Index;
    protected global::System.Web.UI.WebControls.LinkButton OnIndex;
    protected global::System.Web.UI.WebControls.LinkButton UnderIndex;
    protected global::System.Web.UI.WebControls.LinkButton FinallyIndex;
    protected global::System.Web.UI.WebControls.TextBox TurnIndex;
    protected global::System.Web.UI.WebControls.Button Button1;
}

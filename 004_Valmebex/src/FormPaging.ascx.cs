/*
 * Pages a table into the GridView assigned to Gv, 20 rows a page. BindPage gets the total row
 * count from Formpage.PageRow, works out the page count, and enables or disables the first,
 * previous, next and last buttons. It then stores the page count in ViewState and the current page
 * in PeIndex, and calls BindView to fetch and bind that page. The host page sets TableName,
 * ColName, Gv and Where before this control's Page_Load calls BindPage(1). The navigation handlers
 * read PeIndex, PageRowCount and ViewState back to choose the next page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class Controls_FormPaging : System.Web.UI.UserControl
{
    /// <summary>
    /// One Formpage instance serves both the count query and the page query.
    /// </summary>
    private Valmebex.Bussiness.Formpage page = new Valmebex.Bussiness.Formpage();
    private string _tableName;
     /// <summary>
     /// 需要用到的表名
     /// </summary>
    public string TableName
    {
        get { return _tableName; }
        set { _tableName = value; }
    }
    private string _colName;

    /// <summary>
    /// 需要用到的字段
    /// </summary>
    public string ColName
    {
        get { return _colName; }
        set { _colName = value; }
    }
    private GridView _gv;

    /// <summary>
    /// 控件ID
    /// </summary>
    public GridView Gv
    {
        get { return _gv; }
        set { _gv = value; }
    }
    private string _where;

    /// <summary>
    /// 条件
    /// </summary>
    public string Where
    {
        get { return _where; }
        set { _where = value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindPage(1); 
        }
    }
    /// <summary>
    /// 绑定视图数据
    /// </summary>
    /// <param name="PageSize">页大小</param>
    /// <param name="PageIndex">页索引</param>
    private void BindView(int PageSize, int PageIndex)
    {
        // An empty Where selects the unfiltered PageView. Any other value is passed as the filter
        // to PageView_Bywhere.
        if (Where == "" )
        {
            Gv.DataSource = page.PageView(TableName, ColName, PageSize, PageIndex);
            Gv.DataBind();
        }
        else
        {
            Gv.DataSource = page.PageView_Bywhere(TableName, ColName, PageSize, PageIndex, Where);
            Gv.DataBind();
        }
    }
    /// <summary>
    /// 绑定分页数
    /// </summary>
    /// <param name="PageIndex">页索引</param>
    public void BindPage(int PageIndex)
    {
        int pagesize = 20;//一页显示多少行

        //调用分页函数计算总行数
        
        string wl = "";
        if (Where != "")
        {
            wl = Where;
        }

        // This call is made only for its count row. Page size 20 and index 1 are passed, and wl
        // carries the filter or "".
        System.Data.DataView dv = page.PageRow(TableName, ColName, pagesize, 1,wl) as DataView;//如果是单页时调用此函数;需要将pageRow返回值设置为object

        // The "total" column of the first row holds the number of matching rows.
        int rows = int.Parse(dv[0]["total"].ToString());   //获取总行数
        RowCount.Text = rows.ToString();            //赋值总行数
        int pagecount = 0;                    //总页数
        // Ceiling division: 45 rows gives 45 / 20 = 2 plus 1, so 3 pages. 40 rows gives exactly 2
        // pages.
        if (rows % pagesize == 0)
        {
            pagecount = rows / pagesize;
        }
        else
        {
            pagecount = rows / pagesize + 1;//总行除以每页显示多行=页数
        }
        // Page 1 has nothing before it, so the first and previous buttons are disabled.
        if (PageIndex == 1)//首页 和 上一页的状态
        {
            Index.Enabled = false;
            OnIndex.Enabled = false;
        }
        else
        {
            Index.Enabled = true;
            OnIndex.Enabled = true;
        }
        // On the last page, or past it, next and last are disabled. With 0 rows, pagecount is 0,
        // so this branch is taken for any index.
        if (PageIndex >= pagecount)//尾页 和 下一页的状态
        {
            FinallyIndex.Enabled = false;
            UnderIndex.Enabled = false;
        }
        else
        {
            FinallyIndex.Enabled = true;
            UnderIndex.Enabled = true;
        }
        // Button1_Click reads this value to bound a typed page number.
        ViewState["pagecount"] = pagecount.ToString();
        // With no pages, "0" is shown as the current page. BindView is still called with the
        // requested PageIndex.
        if (pagecount != 0)
        {
            PeIndex.Text = PageIndex.ToString();    //返回页数
        }
        else
        {
            PeIndex.Text = "0";    //返回页数
            
        }
        PageRowCount.Text = pagecount.ToString();    //返回页总数
        BindView(pagesize, PageIndex);//绑定视图

    }
    protected void Index_Click(object sender, EventArgs e)  //首页 点击事件
    {
        BindPage(1);
    }
    protected void OnIndex_Click(object sender, EventArgs e)//上一页 点击事件
    {
        // Previous and next are computed from the page number shown in PeIndex, so they move one
        // step from the page last bound.
        BindPage(int.Parse(PeIndex.Text) - 1);
    }
    protected void UnderIndex_Click(object sender, EventArgs e) //下一页 点击事件
    {
        BindPage(int.Parse(PeIndex.Text) + 1);
    }
    protected void FinallyIndex_Click(object sender, EventArgs e) //尾页  点击事件
    {
        // The last page is taken from the displayed page total.
        BindPage(int.Parse(PageRowCount.Text));
    }
    protected void Button1_Click(object sender, EventArgs e) //转向文本框 转向事件
    {
        //检查输入是否正确
        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[1-9][0-9]{0,8}$");
        System.Text.RegularExpressions.Match a = r.Match(TurnIndex.Text);
        int maxpage = int.Parse(this.ViewState["pagecount"].ToString());
        if (a.Success)
        {
            // For example, with 3 pages an entry of "4" shows the out-of-range alert instead of
            // binding.
            if (int.Parse(TurnIndex.Text) < 1 || int.Parse(TurnIndex.Text) > maxpage)
            {
                Response.Write("<script>alert('你输入的页码超出范围');</script>");
            }
            else
            {
                BindPage(int.Parse(TurnIndex.Text));
            }
        }
        else
        {
            Response.Write("<script>alert('请输入正确的页码');</script>");
        }
    }
}

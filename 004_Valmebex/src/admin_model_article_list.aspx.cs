/*
 * Lists articles from Fm_model_main in a paged repeater and runs bulk actions on rows whose
 * checkboxes are ticked. Filters arrive as query-string values: cid, where, kw, and btime with
 * etime. Page_Load turns them into a condition for FormPaging_Rep1 on every request; the filter
 * buttons only redirect to model_document.aspx with a new value. The bulk actions read each ticked
 * row's docid from its hidden field and then delete, audit, move or regenerate the rows, or pass
 * the ids to an attribute page. Repeater1_ItemDataBound fills each row's column name and preview
 * link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using Valmebex.Bussiness;
using Valmebex.EntityClass;
using Valmebex.Tags;

public partial class admin_model_article_list : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        //栏目ID
        sb.Append("");
        // Starts at 1 but enters the condition only when cid is supplied.
        int colid = 1;
        if (Request.QueryString["cid"] != null)
        {
            colid = int.Parse(Request.QueryString["cid"].ToString());
            // Each fragment starts with a space and none adds a joining keyword, so the condition
            // holds one filter at a time. This matches the redirects below, which each pass a
            // single filter.
            sb.Append(" colid="); 
            sb.Append(colid); 
        }
        if (Request.QueryString["where"] != null)
        {
            string attributeWhere = Request.QueryString["where"].ToString();
            // The URL value is appended only when it equals an item value of Drop_attribute.
            if (Drop_attribute.Items.FindByValue(attributeWhere) != null)
            {
                sb.Append(attributeWhere);
            }
        }

        //关键字查询
        if (Request.QueryString["kw"] != null)
        {
            sb.Append(" title like '%");
            // Single quotes are doubled so the keyword stays inside the literal, e.g. a'b becomes
            // a''b.
            sb.Append(Request.QueryString["kw"].ToString().Replace("'", "''"));
            sb.Append("%'");
        }
        //时间查询
        if (Request.QueryString["btime"] != null && Request.QueryString["etime"] != null)
        {
            // DateTime.Parse throws on unreadable input.
            DateTime bt = DateTime.Parse(Request.QueryString["btime"].ToString());
            DateTime et = DateTime.Parse(Request.QueryString["etime"].ToString());
            // A reversed range adds no filter at all.
            if (et >= bt)
            {
                sb.Append(" writertime between '");
                // Dates are appended through DateTime.ToString, so their text follows the current
                // culture.
                sb.Append(bt);
                sb.Append("' and '");
                sb.Append(et);
                sb.Append("'");
            }

        }
        Valmebex.Bussiness.Column c = new Valmebex.Bussiness.Column();
        // Binding only on first load keeps the chosen columns across postbacks.
        if (!IsPostBack)
        {
            c.GetColumns(this.Drop_Col);
            c.GetColumns(this.Drop_Cn1);
        }

        GetPage(sb.ToString());
    }
    private void GetPage(string where)
    {
        FormPaging_Rep1.TableName = "Fm_model_main";
        FormPaging_Rep1.ColName = "docid";
        FormPaging_Rep1.Where = where;
        FormPaging_Rep1.Rep = this.Repeater1;
        FormPaging_Rep1.Order = 1;
    }
    protected void Drop_attribute_SelectedIndexChanged(object sender, EventArgs e)
    {
       
        Response.Redirect("model_document.aspx?where=" + Drop_attribute.SelectedValue);

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Encoding keeps spaces and non-ASCII keywords intact in the query string.
        Response.Redirect("model_document.aspx?kw=" + Server.UrlEncode(keyword.Text));
    }
    protected void delete_Click(object sender, EventArgs e)
    {
        public_select ps = new public_select();
        Valmebex.EntityClass.model_main m = new Valmebex.EntityClass.model_main();
        Valmebex.Bussiness.model_main mm = new Valmebex.Bussiness.model_main();
        // One entity instance is reused; only docid changes per ticked row.
        foreach (RepeaterItem ri in this.Repeater1.Items)
        {
            CheckBox ck = ri.FindControl("Check_Select") as CheckBox;
            if (ck.Checked == true)
            {
                HiddenField FieldDocid = ri.FindControl("Fielddocid") as HiddenField;
                m.docid = int .Parse(FieldDocid.Value);
                //删除静态文件
                model_htm mh = new model_htm();
                // The static file is removed before the record, even if the record delete then
                // fails.
                mh.Document_del(m.docid);
                if (mm.model_main_del(m))
                {
                    // The article row is deleted only after the main row delete succeeds.
                    if (ps.Queryps("delete from Fm_model_article where docid=" + m.docid + ""))
                    {
                        // Passing false lets the loop go on to the remaining ticked rows.
                        Response.Redirect("Erro.aspx?eid=该文档信息删除成功!&url=model_document.aspx",false);
                    }
                }
            }
        }
    }
    protected void del_Click(object sender, EventArgs e)
    {
        Valmebex.EntityClass.model_main m = new Valmebex.EntityClass.model_main();
        // The docid comes from the ToolTip set on the clicked link.
        m.docid = int.Parse(((LinkButton)sender).ToolTip);
        Valmebex.Bussiness.model_main mm = new Valmebex.Bussiness.model_main();
        model_htm mh = new model_htm();
        mh.Document_del(m.docid);
        if (mm.model_main_del(m))
        {
            Valmebex.Bussiness.public_select ps = new public_select();
            if (ps.Queryps("delete from Fm_model_article where docid=" + m.docid + ""))
            {
                Response.Redirect("Erro.aspx?eid=该文档信息删除成功!&url=model_document.aspx",false);
            }
        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        int docid = int.Parse(((LinkButton)sender).ToolTip);
        Response.Redirect("model_article_edit.aspx?docid=" + docid + "");
    }
    protected void bt_audit_Click(object sender, EventArgs e)
    {
        public_select ps = new public_select();
        int docid = 0;
        foreach (RepeaterItem ri in this.Repeater1.Items)
        {
            CheckBox ck = ri.FindControl("Check_Select") as CheckBox;
            if (ck.Checked == true)
            {
                HiddenField FieldDocid = ri.FindControl("Fielddocid") as HiddenField;
                docid = int.Parse(FieldDocid.Value);
                // Each ticked row is updated on its own; the redirect below happens whether or not
                // any row was ticked.
                ps.Queryps("update Fm_model_main set audit=1 where docid=" + docid + "");
            }
        }
        Response.Redirect("Erro.aspx?eid=所选文档审核成功!&url=model_document.aspx",false);
    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        public_select ps = new public_select();
        // Each bound row costs two extra lookups: its column name and its view record.
        int colid = int.Parse((e.Item.DataItem as DataRowView)["colid"].ToString());
        Label cname = (Label)e.Item.FindControl("Lab_cname");
        cname.Text = ps.Getps("Fm_column", "cl_name as cname", "cl_id=" + colid + "")[0]["cname"].ToString();
        //预览连接
        int db = int.Parse((e.Item.DataItem as DataRowView)["docid"].ToString());
        HyperLink proview = (HyperLink)e.Item.FindControl("proview");
        DataView dv = ps.Getps("Fm_model_article_view", "path,html", "docid=" + db + "");
        // When html is true the link points at the stored static path; otherwise it points at the
        // dynamic article.aspx?docid= page.
        if (bool.Parse(dv[0]["html"].ToString()))
        {
            proview.NavigateUrl = dv[0]["path"].ToString();
        }
        else 
        {
            proview.NavigateUrl = "/article.aspx?docid=" + db + "";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The raw input text is passed on; Page_Load parses and checks the range.
        Response.Redirect("model_document.aspx?btime=" + txt_time1.Value + "&etime=" + txt_time2.Value + "");
    }
    protected void Button3_Click1(object sender, EventArgs e)
    {
        Response.Redirect("model_document.aspx?cid=" + Drop_Cn1.SelectedValue);
    }
    protected void Bt_ColUp_Click(object sender, EventArgs e)
    {
        public_select ps = new public_select();
        DataView dv = ps.Getps("Fm_column", "cl_id,cl_attribute", "cl_id=" + Drop_Col.SelectedValue);
        int attribute = int.Parse(dv[0]["cl_attribute"].ToString());
        // Target columns whose cl_attribute is 1 or 2 are refused with an alert, and nothing is
        // moved.
        if (attribute == 1 || attribute == 2)
        {
            Response.Write("<script>alert('封面栏目或者外部链接栏目不允许移动!');</script>");
        }
        else 
        {
            int docid = 0;
            foreach (RepeaterItem ri in this.Repeater1.Items)
            {
                CheckBox ck = ri.FindControl("Check_Select") as CheckBox;
                if (ck.Checked == true)
                {
                    HiddenField FieldDocid = ri.FindControl("Fielddocid") as HiddenField;
                    docid = int.Parse(FieldDocid.Value);
                    ps.Queryps("update Fm_model_main set colid=" + Drop_Col.SelectedValue + " where docid=" + docid + "");
                }
            }
            Response.Redirect("Erro.aspx?eid=所选文档已成功移动到指定的栏目!&url=model_document.aspx",false);
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        public_select ps = new public_select();
        //生成静态文章
        HtmlWrite hw = new HtmlWrite();
        int docid = 0;
        foreach (RepeaterItem ri in this.Repeater1.Items)
        {
            CheckBox ck = ri.FindControl("Check_Select") as CheckBox;
            if (ck.Checked == true)
            {
                HiddenField FieldDocid = ri.FindControl("Fielddocid") as HiddenField;
                docid = int.Parse(FieldDocid.Value);
                // The html flag is set before writing, so the preview link built in ItemDataBound
                // switches to the static path.
                ps.Queryps("update Fm_model_main set html=1 where docid=" + docid + "");
                hw.WriteContent(docid);
            }
        }
        Response.Redirect("Erro.aspx?eid=所选文章静态生成成功!&url=model_document.aspx",false);
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        //指定配置参数
        StringBuilder sb = new StringBuilder();
        foreach (RepeaterItem ri in this.Repeater1.Items)
        {
            CheckBox ck = ri.FindControl("Check_Select") as CheckBox;
            if (ck.Checked == true)
            {
                HiddenField FieldDocid = ri.FindControl("Fielddocid") as HiddenField;
                sb.Append(FieldDocid.Value);
                // Leaves a trailing comma, e.g. "3,7,"; with nothing ticked, items is empty.
                sb.Append(",");
            }
        }
        Response.Redirect("model_document_attribute.aspx?items="+sb.ToString(),false);
    }
}

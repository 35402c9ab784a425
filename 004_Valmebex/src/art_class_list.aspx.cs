/*
 * Lists every column as an indented tree in a repeater, with inline sort numbers and a delete link
 * per row. ColumnBind picks the top-level codes of length 2. SubColumnBind then recurses into rows
 * whose code extends the parent code by two characters. The query orders by cl_px, so siblings
 * keep their sort order. The save handler writes each row's sort number back, and ItemDataBound
 * turns the attribute code into a label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class Admin_art_class_list : BasePage
{
	protected void Page_Load(object sender, EventArgs e)
	{
        if (!IsPostBack)
        {
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn();
            dc.ColumnName = "cl_id";
            dt.Columns.Add(dc);
            DataColumn dc1 = new DataColumn();
            dc1.ColumnName = "cl_name";
            dt.Columns.Add(dc1);
            DataColumn dc2 = new DataColumn();
            dc2.ColumnName = "cl_px";
            dt.Columns.Add(dc2);
            DataColumn dc3 = new DataColumn();
            dc3.ColumnName = "cl_attribute";
            dt.Columns.Add(dc3);
            ColumnBind(dt);
            Rep_column.DataSource = dt;
            Rep_column.DataBind();               
        }

	} 

    private void ColumnBind(DataTable dt)
    {
        public_select ps = new public_select();      
        DataView dv = ps.Getps("Fm_column", "cl_id,cl_name,cl_px,cl_parent,cl_attribute","cl_id<>0 order by cl_px asc");       
        foreach (DataRow dr in dv.Table.Rows)
        { 
            if (dr["cl_parent"].ToString().Length == 2)
            {
                DataRow drNew = dt.NewRow();
                drNew["cl_id"] = dr["cl_id"].ToString();
                drNew["cl_name"] = dr["cl_name"].ToString();
                drNew["cl_px"] = dr["cl_px"].ToString();
                drNew["cl_attribute"] = dr["cl_attribute"].ToString();
                dt.Rows.Add(drNew);
                SubColumnBind(dr["cl_parent"].ToString(), dt,dv);
            }
        }
    }
    private void SubColumnBind(string parent, DataTable dt, DataView dv)
    {

        foreach (DataRow dr in dv.Table.Rows)
        {           
            // For parent "03", "0312" is a child, while "031205" fails the length test and "0412"
            // fails the prefix test.
            if (dr["cl_parent"].ToString().Length == parent.Length + 2 && dr["cl_parent"].ToString().Substring(0, parent.Length) == parent)
            {
                string name = "";
                for (int i = 1; i <= dr["cl_parent"].ToString().Length / 2; i++)
                {
                    // Indentation here is literal entity text, two per level, e.g. a
                    // four-character code gets two pairs.
                    name = name + "&nbsp;&nbsp;";
                }
                DataRow drNew = dt.NewRow();
                drNew["cl_id"] = dr["cl_id"].ToString();
                drNew["cl_name"] = name +"├"+dr["cl_name"].ToString();
                drNew["cl_px"] = dr["cl_px"].ToString();
                drNew["cl_attribute"] = dr["cl_attribute"].ToString();
                dt.Rows.Add(drNew);
                SubColumnBind(dr["cl_parent"].ToString(), dt,dv);
            }
        }
    }
    protected void Link_Del_Click(object sender, EventArgs e)
    {
        LinkButton link = sender as LinkButton;
        //删除
        Valmebex.Bussiness.Column cl = new Valmebex.Bussiness.Column();
        // The link's ToolTip carries the column id. int.Parse throws if it is not numeric.
        cl.Delete(int.Parse(link.ToolTip));
        Response.Redirect("Erro.aspx?eid=该栏目以及其子栏目删除成功!&url=art_column_list.aspx",true);    
    }

    protected void ImageButton1_Click1(object sender, ImageClickEventArgs e)
    {
        sys_column sct = new sys_column();
        // One entity is reused for every row; each pass overwrites id and sort number before the
        // update.
        Valmebex.EntityClass.Column c = new Valmebex.EntityClass.Column();

        foreach (RepeaterItem ri in Rep_column.Items)
        {   
            Label la = ri.FindControl("Label1") as Label;
            TextBox tb = ri.FindControl("TextBox1") as TextBox;
            
            c.cl_id = int.Parse(la.Text);
            int px;
            // A sort field that is not an integer is skipped, so that row keeps its stored order;
            // the id label is still parsed and throws if invalid.
            if (!int.TryParse(tb.Text, out px)) continue;
            c.cl_px = px;

            sct.Column_Px_Update(c);
        }

        Response.Redirect("Erro.aspx?eid=栏目排序修改成功!&url=art_column_list.aspx",true);
    }
    protected void Rep_column_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        
        Label lab = e.Item.FindControl("Lab_attribute") as Label;

       // Attribute 0 shows as a list column and 1 as a cover column; any other value shows as an
       // external link.
       if (lab.Text == "0")
       {

           lab.Text = "列表栏目";
       }
       else if (lab.Text == "1")
       {
           lab.Text = "封面栏目";
       }
       else
       {
           lab.Text = "外部链接";
       }
    }
}

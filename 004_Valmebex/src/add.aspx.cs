/*
 * Admin form for adding a site section. On first load it proposes the lowest free id, fills the
 * site path and default template names from settings and templates.xml, and lists existing
 * sections under a 'no parent' entry, preselecting the one named by cl_id in the query string. On
 * submit, ImageButton1_Click copies the form into a Column entity and derives a hierarchical code
 * by appending two random digits to the chosen parent's code. It then saves the row, creates a
 * folder for ordinary sections and redirects to a message page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;

public partial class Admin_art_class_add : Valmebex.Bussiness.BasePage
{
    /// <summary>
    /// Static, so one generator serves every request handled by this page type.
    /// </summary>
    private static System.Random random = new System.Random();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
            int drop_id = 0;
            if (Request.QueryString["cl_id"] != null)
            {
                // int.Parse throws on a non-numeric cl_id; without the parameter drop_id stays 0,
                // which matches the 'no parent' item that ColumnBind inserts.
                drop_id = int.Parse(Request.QueryString["cl_id"].ToString());
            }
            colid.Text = GetId().ToString();
            //绑定路径
            parentpath.Text = select.Getps("Fm_webset", "html", "")[0]["html"].ToString();
            //绑定模板
            Valmebex.Bussiness.Xml_work work = new Valmebex.Bussiness.Xml_work();
            DataTable dat = work.Xml_Reader(Server.MapPath("../") + "config/templates.xml", "templates");
            // Only the first row of the templates element is read; it supplies the default index,
            // list and article template names.
            txt_temp_index.Text = dat.Rows[0]["default"].ToString();
            txt_temp_list.Text = dat.Rows[0]["list"].ToString();
            txt_temp_cont.Text = dat.Rows[0]["article"].ToString();
            ColumnBind();
            foreach (ListItem i in Drop_Column.Items)
            {
                if (int.Parse(i.Value) == drop_id)
                {
                    i.Selected = true;
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 绑定栏目
    /// </summary>
    private void ColumnBind()
    {
        Valmebex.Bussiness.Column col = new Valmebex.Bussiness.Column();
        col.GetColumns(Drop_Column);
        ListItem items = new ListItem();
        items.Text = "无上级栏目";
        items.Value = "0";
        // Inserted at index 0 after binding, so the 'no parent' choice with value 0 heads the
        // list.
        Drop_Column.Items.Insert(0, items);
    }
    /// <summary>
    /// 获得栏目parent
    /// </summary>
    private void GetParent(string parent)
    {
        // Appends a two-digit random part to the parent's code and retries recursively until no
        // section has that code, or reports failure when all 98 codes are taken. The result goes
        // to ViewState "code".
        Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
        string ran = GetRandom();
        string s = "";
        if (parent.Equals(""))
        {
            s = "cl_parent='" + ran + "'";
        }
        else
        {
            s = "cl_parent='" + parent + ran + "'";
        }
        DataView dview = select.Getps("Fm_column", "cl_parent", s);
        if (dview.Count > 0)
        {
            // The regex counts codes made of exactly the parent plus two digits; e.g. for parent
            // '03' it counts '0301' but not '030101'. The redirect passes true, which ends the
            // request, so the recursive call below does not run after it.
            if (int.Parse(select.Getps("Fm_column", "count(distinct cl_parent) as num", "cl_parent regexp '^" + parent + "[0-9]{2}$'")[0]["num"].ToString()) >= 98)
            {
                Response.Redirect("Erro.aspx?eid=新栏目添加失败!&url=art_column_add.aspx", true);
            }
            GetParent(parent);
        }
        else
        {
            this.ViewState["code"] = parent + ran;
        }
    }
    //获得随机数
    private string GetRandom()
    {
        // Next(1, 99) yields 1 to 98, so segments run from '01' to '98'; that gives the 98
        // possible child codes per parent.
        int iseed = random.Next(1, 99);
        string code = iseed.ToString();
        if (code.Length == 1)
        {
            // Padding keeps every segment two characters long, e.g. 7 becomes '07', so a code's
            // length is twice its depth.
            code = "0" + code;
        }
        return code;
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Valmebex.EntityClass.Column col = new Valmebex.EntityClass.Column();
        col.cl_id = int.Parse(colid.Text.Trim());
        col.cl_name = cl_name.Text;
        col.cl_tg = bool.Parse(Radio_tg.SelectedValue);
        col.cl_xs = bool.Parse(Radio_xs.SelectedValue);
        //判断栏目路径是否相对
        if (Radio_location.SelectedValue == "true")
        {
            // Relative paths get the site html path shown in parentpath as a prefix.
            col.cl_path = parentpath.Text + cl_path.Text;
        }
        else
        {
            col.cl_path = cl_path.Text;
        }
        col.cl_location = bool.Parse(Radio_location.SelectedValue);
        col.cl_attribute = int.Parse(Radio_attribute.SelectedValue);
        col.cl_options = int.Parse(Radio_options.SelectedValue);
        col.cl_temp_index = txt_temp_index.Text;
        col.cl_temp_list = txt_temp_list.Text;
        col.cl_temp_cont = txt_temp_cont.Text;
        col.cl_list = txt_list.Text;
        col.cl_content = txt_content.Text;
        col.cl_default = def.Text;
        col.cl_url = cl_url.Text;
        col.cl_keyword = cl_keyword.Text;
        col.cl_intro = cl_intro.Text;
        //设置父栏目代码
        if (Drop_Column.SelectedValue == "0")
        {
            GetParent("");
        }
        else
        {
            Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
            int parentId;
            int.TryParse(Drop_Column.SelectedValue, out parentId);
            // The parent's own code becomes the prefix for the new section's code.
            string p = select.Getps("Fm_column", "cl_parent", "cl_id=" + parentId + "")[0]["cl_parent"].ToString();
            GetParent(p);
        }
        // GetParent must run first, because it leaves the generated code in ViewState "code".
        col.cl_parent = ViewState["code"].ToString();
        col.cl_px = int.Parse(cl_px.Text);

        Valmebex.Bussiness.sys_column sc = new Valmebex.Bussiness.sys_column();
        if (sc.Column_add(col))
        {
            // A folder is created only when both attribute and option differ from 2; it sits under
            // the site root at cl_path.
            if (Radio_attribute.SelectedValue != "2")
            {
                if (Radio_options.SelectedValue != "2")
                {
                    ATL.IO.IOStream io = new ATL.IO.IOStream();
                    io.CreateFolder(Server.MapPath("../")+col.cl_path);
                }
                
            }
            // Passing false lets the page finish its lifecycle instead of aborting the request
            // thread.
            Response.Redirect("Erro.aspx?eid=新栏目添加成功!&url=art_column_add.aspx", false);
        }
        else
        {
            Response.Redirect("Erro.aspx?eid=新栏目添加失败!&url=art_column_add.aspx", false);
        }
    }
    protected void Radio_id_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Value 0 means an automatic id: the box is locked and refilled from GetId; any other
        // choice lets the admin type one.
        if (Radio_id.SelectedValue == "0")
        {
            colid.Enabled = false;
            colid.Text = GetId().ToString();
        }
        else
        {
            colid.Enabled = true;
        }
    }
    //获得栏目id
    private int GetId()
    {
        Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
        // One query returns both the highest id and the row count; with no rows maxid stays 1.
        DataView dview = select.Getps("Fm_column", "max(cl_id) as amount,count(cl_id) as num", "");
        int maxid = 1;
        if (dview.Count > 0)
        {
            if (int.Parse(dview[0]["num"].ToString()) > 0)
            {
                maxid = int.Parse(dview[0]["amount"].ToString());
            }
        }
        int result_id = 0;
        // Scans upward for the first id with no row, so gaps left by deletions are reused; ids 1,
        // 2, 4 give 3, and ids 1, 2, 3 give 4 because the loop reaches maxid + 1. Each step runs
        // its own query.
        for (int i = 1; i <= maxid + 1; i++)
        {
            DataTable dt = select.Getps("Fm_column", "cl_id", "cl_id=" + i + "").Table;
            if (dt.Rows.Count > 0)
            {
                continue;
            }
            else
            {
                result_id = i;
                break;
            }
        }
        return result_id;
    }

}

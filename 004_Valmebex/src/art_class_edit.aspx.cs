/*
 * Edits one column of a tree whose position is encoded in cl_parent, where each level adds two
 * characters to its parent's code, so top-level codes have length 2. On first load the page reads
 * the record by cl_id and fills the form. It also builds a parent dropdown as an indented tree
 * from the other columns, using ListBind and SubListBind. On save it writes the form back through
 * sys_column, then moves or creates the column's folder on disk. GetParent and GetRandom build a
 * new unused child code by appending a random two-digit suffix, and leave the result in
 * ViewState["code"].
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
using System.IO;
using ATL.IO;
using FredCK.FCKeditorV2;

public partial class Admin_art_class_edit : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataTable dt = new DataTable();
            public_select ps = new public_select();
            DataColumn dc = new DataColumn();
            dc.ColumnName = "cl_name";
            dt.Columns.Add(dc);
            DataColumn dc1 = new DataColumn();
            dc1.ColumnName = "cl_parent";
            dt.Columns.Add(dc1);
            if (Request.QueryString["cl_id"] != null)
            {
                // int.Parse throws on a non-numeric cl_id, and the dv[0] reads below assume the
                // query returned a row.
                int id = int.Parse(Request.QueryString["cl_id"].ToString());               
                DataView dv = ps.Getps("Fm_column", "*", "cl_id=" + id + "");                
                Lab_id.Text = id.ToString();
                ViewState["parent"] = dv[0]["cl_parent"].ToString();
                ListBind(dt);
                Drop_parent.DataSource = dt;
                Drop_parent.DataTextField = "cl_name";
                // The value of each item is the column's code rather than its id, so selection
                // below compares codes.
                Drop_parent.DataValueField = "cl_parent";
                Drop_parent.DataBind();
                cl_name.Text = dv[0]["cl_name"].ToString();
                foreach (ListItem li in Radio_tg.Items)
                {
                    if (li.Value == dv[0]["cl_tg"].ToString().ToLower())
                    {
                        li.Selected = true;
                        
                    }
                }
                foreach (ListItem li in Radio_xs.Items)
                {
                    if (li.Value == dv[0]["cl_xs"].ToString().ToLower())
                    {
                       
                        li.Selected = true;
                    }
                }
                cl_path.Text = dv[0]["cl_path"].ToString();
                foreach (ListItem li in Radio_location.Items)
                {
                    if (li.Value == dv[0]["cl_location"].ToString().ToLower())
                    {
                        li.Selected = true;
                    }
                }
                foreach (ListItem li in Radio_attribute.Items)
                {
                    if (li.Value == dv[0]["cl_attribute"].ToString())
                    {
                        li.Selected = true;
                    }
                }
                foreach (ListItem li in Radio_options.Items)
                {
                    if (li.Value == dv[0]["cl_options"].ToString())
                    {
                        li.Selected = true;
                    }
                }

                ListItem item = new ListItem();               
                item.Text = "无上级栏目";
                item.Value = "00";
                // Inserted after DataBind so the top-level placeholder, value "00", appears first
                // in the list.
                Drop_parent.Items.Insert(0, item);
                foreach (ListItem li in Drop_parent.Items)
                {
                    // Dropping the last two characters gives the parent's code, e.g. "0312"
                    // selects the item valued "03". Top-level codes of length 2 select nothing.
                    if (dv[0]["cl_parent"].ToString().Substring(0, dv[0]["cl_parent"].ToString().Length - 2) == li.Value && dv[0]["cl_parent"].ToString().Length != 2)
                    {
                        li.Selected = true;
                    }
                }
                txt_temp_index.Text=dv[0]["cl_temp_index"].ToString();
                txt_temp_list.Text = dv[0]["cl_temp_list"].ToString();
                txt_temp_cont.Text = dv[0]["cl_temp_cont"].ToString();
                def.Text = dv[0]["cl_default"].ToString();                
                txt_content.Text = dv[0]["cl_content"].ToString();                             
                txt_list.Text = dv[0]["cl_list"].ToString();
                cl_url.Text = dv[0]["cl_url"].ToString();
                cl_px.Text = dv[0]["cl_px"].ToString();
                cl_keyword.Text = dv[0]["cl_keyword"].ToString();
                cl_intro.Text = dv[0]["cl_intro"].ToString();
                // Base path from the first Fm_webset row; the save handler prefixes it to local
                // archive paths.
                parentpath.Text = ps.Getps("Fm_webset", "html", "")[0]["html"].ToString();               
            }            
        }   
    }
    
    private void ListBind(DataTable dt)
    {
        public_select ps = new public_select();
        // The query orders by cl_px, so rows are walked in sort order and siblings keep it.
        DataView dv = ps.Getps("Fm_column", "cl_name,cl_parent,cl_id", "cl_id<>0 order by cl_px asc");
        foreach (DataRow dr in dv.Table.Rows)
        {
            // Skipping the edited column also drops its whole subtree, because recursion only
            // descends from rows that were added; a column therefore can't be offered as its own
            // ancestor.
            if (dr["cl_id"].ToString() != Request.QueryString["cl_id"].ToString())
            {
                if (dr["cl_parent"].ToString().Length == 2)
                {
                    DataRow drNew = dt.NewRow();
                    drNew["cl_name"] = dr["cl_name"].ToString();
                    drNew["cl_parent"] = dr["cl_parent"].ToString();
                    dt.Rows.Add(drNew);
                    SubListBind(dr["cl_parent"].ToString(), dt, dv);
                }
            }
        }
    }
    private void SubListBind(string parent, DataTable dt, DataView dv)
    {
        foreach (DataRow dr in dv.Table.Rows)
        {
            if (dr["cl_id"].ToString() != Request.QueryString["cl_id"].ToString())
            {
                // A child's code is exactly two characters longer and starts with the parent code,
                // e.g. for "03", "0312" matches but "031205" and "0412" do not.
                if (dr["cl_parent"].ToString().Length == parent.Length + 2 && dr["cl_parent"].ToString().Substring(0, parent.Length) == parent)
                {
                    string name = "";
                    // One non-breaking space per two code characters, e.g. "0312" gets two and
                    // "031205" three. HtmlDecode yields the actual character, so the dropdown
                    // shows spaces rather than entity text.
                    for (int i = 1; i <= dr["cl_parent"].ToString().Length / 2; i++)
                    {
                        name = name + Server.HtmlDecode("&nbsp;").ToString();
                    }
                    DataRow drNew = dt.NewRow();
                    drNew["cl_name"] = name + "├" + dr["cl_name"].ToString();
                    drNew["cl_parent"] = dr["cl_parent"].ToString();
                    dt.Rows.Add(drNew);
                    SubListBind(dr["cl_parent"].ToString(), dt, dv);
                }
            }
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        // Stays 0 when cl_id is missing, so the lookup and update then target id 0.
        int aaa = 0;
        if (Request.QueryString["cl_id"] != null)
        {
            aaa = int.Parse(Request.QueryString["cl_id"].ToString());
        }
        public_select ps = new public_select();
        // Re-reads the stored row for the old cl_path, used to move the folder, and for cl_parent.
        DataView dv1 = ps.Getps("Fm_column", "*", "cl_id=" + aaa + "");
        Valmebex.EntityClass.Column cl = new Valmebex.EntityClass.Column();
        cl.cl_id = aaa;
        cl.cl_name = cl_name.Text;
        // bool.Parse needs a "true" or "false" value and throws when no option is selected.
        cl.cl_tg = bool.Parse(Radio_tg.SelectedValue);
        cl.cl_xs = bool.Parse(Radio_xs.SelectedValue);
        // For a local column, a path not already under "html/" gets the base path from parentpath
        // put in front; other columns keep the text as typed.
        if (Radio_location.SelectedValue=="true")
        {
           
            if (cl_path.Text.StartsWith("html/"))
            {
                cl.cl_path = cl_path.Text;
            }
            else
            {
                cl.cl_path = parentpath.Text + cl_path.Text;//为存档目录添加base路径
            }
        }
        else
        {
            cl.cl_path = cl_path.Text;
        }
        
        cl.cl_location = bool.Parse(Radio_location.SelectedValue);        
        cl.cl_attribute = int.Parse(Radio_attribute.SelectedValue);
        cl.cl_options = int.Parse(Radio_options.SelectedValue);
        cl.cl_temp_index = txt_temp_index.Text;
        cl.cl_temp_list = txt_temp_list.Text;
        cl.cl_temp_cont = txt_temp_cont.Text;
        cl.cl_list = txt_list.Text;        
        cl.cl_content = txt_content.Text;
        cl.cl_default = def.Text;
        cl.cl_url = cl_url.Text;
        cl.cl_keyword = cl_keyword.Text;
        cl.cl_intro = cl_intro.Text;      
        // Throws when the sort field is empty or not an integer.
        cl.cl_px = int.Parse(cl_px.Text);        
        // The parent code is copied from the stored row, so this save does not write the
        // dropdown's choice.
        cl.cl_parent = dv1[0]["cl_parent"].ToString();
        
        sys_column sc = new sys_column();       
        if (sc.Column_update(cl))
        {
            // Folder work is skipped when either attribute or options is "2"; the list page labels
            // attribute values other than 0 and 1 as external links.
            if (Radio_attribute.SelectedValue != "2")
            {
                if (Radio_options.SelectedValue != "2")
                {
                    IOStream io = new IOStream();                
                    // Physical folder one level above this page; both old and new paths are
                    // resolved against it.
                    string p = Server.MapPath("../");
                    DirectoryInfo di = new DirectoryInfo(p + dv1[0]["cl_path"].ToString());
                    if (di.Exists)
                    {
                        // An existing old folder is moved to the new path; otherwise the new
                        // folder is created empty.
                        io.FolderMoveTo(p + dv1[0]["cl_path"].ToString(), p+cl.cl_path);
                    }
                    else
                    {
                        io.CreateFolder(p+cl.cl_path);
                    }
                }
            }
            // endResponse false lets the request finish without aborting the thread; the message
            // page then returns to the column list.
            Response.Redirect("Erro.aspx?eid=该栏目信息修改成功!&url=art_column_list.aspx",false);
                    
        }
    }
    private void SubListUpdate(string parent)
    {
        public_select ps = new public_select();       
        // LIKE with a trailing % matches every code that starts with parent, including parent
        // itself, which the check below skips.
        DataView dv = ps.Getps("Fm_column", "cl_id,cl_parent", "cl_parent like '" + parent + "%'");
        Valmebex.EntityClass.Column cl = new Valmebex.EntityClass.Column();
        foreach (DataRow dr in dv.Table.Rows)
        {
            if (dr["cl_parent"].ToString() != parent)
            {
                // Needs ViewState["code"] already set; it is used as the prefix for the next
                // generated code.
                GetParent(ViewState["code"].ToString());
                cl.cl_id = int.Parse(dr["cl_id"].ToString());
                cl.cl_parent = ViewState["code"].ToString();               
                Response.Write(ViewState["code"].ToString());
                sys_column sc = new sys_column();
               
            }
        }
    }
    //随机生成两位循环不重复的数字
    private void GetParent(string parent)
    {
        public_select ps = new public_select();
        // Cleared first so a stale code never survives; it is set only once an unused code is
        // found.
        ViewState["code"] = "";
        string random_number = GetRandom();
        string str = "";
        if (parent == "")
        {
            str = "cl_parent='" + random_number + "'";
        }
        else
        {
            str = "cl_parent='" + parent + random_number + "'";
        }
        DataView dv = ps.Getps("Fm_column", "cl_parent", str);
        // A taken code makes the method call itself again with a fresh suffix until a free one
        // turns up, e.g. parent "03" and suffix "47" is tried as "0347".
        if (dv.Count > 0)
        {            
            GetParent(parent);
        }
        else
        {            
            ViewState["code"] = parent + random_number;
        }
    }
    private string GetRandom()
    {
        Random r = new Random();
        // Next(1, 99) returns 1 to 98, so suffixes run "01" to "98" after zero-padding.
        int rnum = r.Next(1, 99);
        string str = rnum.ToString();
        if (str.Length == 1)
        {
            str = "0" + str;
        }
        return str;
    }
   
}

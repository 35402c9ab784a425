/*
 * Generates static list pages for sections. The admin picks sections, or the 'all' entry, and
 * chooses whether to include subsections; Button1_Click loads every section row once and calls
 * WriteFile for each chosen row. WriteFile takes the page size from the list template through
 * GetPage and TagVal and counts the section's audited documents. It then writes the default page
 * and numbered list pages up to the limit in txtcount, while single-page sections get one file.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 静态页面生成列表页
/// </summary>
public partial class admin_htm_list : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            ColumnBind();
        }
    }
    /// <summary>
    /// 加载栏目
    /// </summary>
    private void ColumnBind()
    {
        Valmebex.Bussiness.Column col = new Valmebex.Bussiness.Column();
        col.GetColumns(Column_List);
        ListItem items = new ListItem();
        items.Text = "所有栏目";
        items.Value = "0";
        Column_List.Items.Insert(0, items);
    }
    /// <summary>
    /// 生成栏目
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
        DataView colview = select.Getps("Fm_column", "*", "");
        Boolean CheckAll = false;
        // Any selected item with value 0 switches to regenerating every section, whatever else is
        // selected.
        foreach (ListItem item in Column_List.Items)
        {
            if (item.Selected == true)
            {
                if (item.Value == "0")
                {
                    CheckAll = true;
                }
            }
        }
        if (CheckAll == true)
        {
            foreach (DataRow row in colview.Table.Rows)
            {
                WriteFile(row);
            }            
        }
        else
        {
            
            foreach (ListItem item in Column_List.Items)
            {
                if (item.Selected == true)
                {
                    foreach (DataRow row in colview.Table.Rows)
                    {
                        if (row["cl_id"].ToString() == item.Value)
                        {
                            if (Radio_Parent.SelectedValue == "0")
                            {
                                WriteFile(row);
                            }
                            else
                            {
                                // Subsections are found by code prefix: each row whose cl_parent
                                // starts with the selected code is written, the selected row
                                // included; e.g. code '03' matches '03' and '0312' but not '0403'.
                                string parent = row["cl_parent"].ToString();
                                foreach (DataRow parentrow in colview.Table.Rows)
                                {
                                    // The length check keeps Substring from throwing on shorter
                                    // codes.
                                    if (parentrow["cl_parent"].ToString().Length >= parent.Length)
                                    {
                                        if (parentrow["cl_parent"].ToString().Substring(0, parent.Length) == parent)
                                        {
                                            WriteFile(parentrow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }   
        }
        Lab_info.Text = "系统提示:列表页生成成功!";
        // The list is cleared and bound again, which resets the selection after generation.
        Column_List.Items.Clear();
        ColumnBind();
    }
    /// <summary>
    /// 生成文件
    /// </summary>
    /// <param name="row">栏目记录</param>
    private void WriteFile(DataRow row)
    {
        ATL.IO.IOStream io = new ATL.IO.IOStream();
        //栏目id
        int cid = int.Parse(row["cl_id"].ToString());
        Valmebex.Tags.Temp_List listmodel = new Valmebex.Tags.Temp_List();
        //模板路径
        string Filepath = Server.MapPath("../templates/");
        string Rootpath = Server.MapPath("../");
        //判断栏目属性
        if (row["cl_attribute"].ToString() == "0")
        {
            //判断栏目类别
            if (row["cl_options"].ToString() != "2")
            {
                // Only attribute-0 sections whose option is not 2 get paged lists.
                Valmebex.Bussiness.Formpage page = new Valmebex.Bussiness.Formpage();
                int pagesize = GetPage(row);
                string col = "colid=" + row["cl_id"].ToString() + " and audit=1";
                // Only page 1 is fetched here, and its rows are used only for the total.
                DataView view = page.PageRow("Fm_model_article_view", "docid", pagesize, 1, col) as DataView;
                // The first row of the paging view carries the total number of audited documents in
                // the section.
                int countnum = int.Parse(view[0]["total"].ToString());
                //总页
                int jump = 0;
                // Ceiling division: 45 documents at 20 per page gives 2 with remainder 5, so 3
                // pages; an empty section still gets one page.
                if (countnum % pagesize == 0)
                {
                    jump = countnum / pagesize;
                }
                else
                {
                    jump = ((countnum / pagesize) + 1);
                }
                if (jump == 0)
                {
                    jump = 1;
                }
                //总分页
                int allnum = int.Parse(txtcount.Text);
                string html = "";
                // txtcount caps how many pages are written and is also passed to Get_List; e.g. 7
                // pages needed with a cap of 5 writes pages 1 to 5. int.Parse throws if the box is
                // not numeric.
                for (int i = 1; i <= jump; i++)
                {
                    if (i <= allnum)
                    {
                        html = listmodel.Get_List(Filepath, cid, i, allnum);
                        //生成默认页
                        if (i == 1)
                        {
                            // Page 1 is written twice, as the section's default file and under its
                            // list-name pattern.
                            io.WriteFile(Rootpath + row["cl_path"].ToString() + row["cl_default"].ToString(), html);
                        }
                        //生成分页列表页
                        string filename = row["cl_list"].ToString().Replace("{cid}", cid.ToString()).Replace("{page}", i.ToString());
                        // {cid} and {page} in cl_list are replaced, e.g. 'list_{cid}_{page}.html'
                        // with cid 3 and page 2 becomes 'list_3_2.html'.
                        io.WriteFile(Rootpath + row["cl_path"].ToString() + filename, html);
                    }
                }
            }
        }
        else if (row["cl_attribute"].ToString() == "1")
        {
            //单页生成
            string filename = row["cl_path"].ToString() + row["cl_default"].ToString();
            // Single-page sections get one file at path plus default name, rendered as page 1 with
            // 0 as the page limit; other attribute values write nothing.
            string html = listmodel.Get_List(Filepath, cid, 1, 0);
            io.WriteFile(Rootpath + filename, html);
        }
    }
    /// <summary>
    /// 获得每页数量
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private int GetPage(DataRow row)
    {
        ATL.IO.IOStream io = new ATL.IO.IOStream();
        // The page size comes from the section's list template, so editing the template changes
        // how many pages are generated.
        string temp_content = io.ReadFile(Server.MapPath("../templates/") + row["cl_temp_list"].ToString());
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(\{fm:page\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/fm:page\})",
                                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
        string attribstr = "";
        string count = "20";
        // With several page tags the last one wins. A tag without count, or no tag, gives 20.
        foreach (System.Text.RegularExpressions.Match match in regex.Matches(temp_content))
        {
            attribstr = match.Groups["attributes"].ToString();
            count = TagVal(attribstr, "count");
            if (count == null)
            {
                count = "20";
            }
        }
        // int.Parse throws if the count attribute is not a number.
        return int.Parse(count);
    }
    /// <summary>
    /// 标签属性
    /// </summary>
    /// <param name="tag">html</param>
    /// <param name="tagName">标签</param>
    /// <returns></returns>
    private string TagVal(string tag, string tagName)
    {
        // Only double-quoted values match. Keys compare case-insensitively, the first match wins,
        // and its value comes back lowercased with the quotes removed; e.g. 'count="15" row="2"'
        // with tagName 'count' returns '15'.
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<key>\w+)\s*=\s*(?<value>""[^""]*"")",
                                   System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);
        foreach (System.Text.RegularExpressions.Match match in regex.Matches(tag))
        {
            if (match.Groups["key"].ToString().Trim().ToLower() == tagName.ToLower())
            {
                return match.Groups["value"].ToString().ToLower().Replace("\"", "");
            }
        }
        return null;
    }

}

/*
 * Lists a template folder so a template file can be picked. The folder comes from the temp query
 * value, which defaults to "templates". If that value resolves outside the parent of this page's
 * folder, the default is used instead. Page_Load builds a table of HTML snippets. Each subfolder
 * becomes a link that reloads the list one level deeper. Each template file becomes a link that
 * calls the client-side ok() function with its relative path, and its description comes from
 * tempname.inc. The table is bound to Repeater1.
 */
namespace Valmebex.Web
{
    using Valmebex.Bussiness;
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class admin_htm_temp_list : BasePage
    {
        protected HtmlHead Head1;
        protected Label Label1;
        protected Repeater Repeater1;
        protected HtmlForm form1;

        /// <summary>
        /// Both paths are made absolute and given exactly one trailing separator before an ordinal,
        /// case-insensitive prefix test. The separator stops a sibling such as C:\site2 from
        /// matching root C:\site, while the root itself counts as inside.
        /// </summary>
        private static bool IsInside(string path, string root)
        {
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string baseDir = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                DataTable table = new DataTable();
                DataColumn column = new DataColumn {
                    ColumnName = "file"
                };
                table.Columns.Add(column);
                DataColumn column2 = new DataColumn {
                    ColumnName = "intro"
                };
                table.Columns.Add(column2);
                string str = "templates";
                if (base.Request.QueryString["temp"] != null)
                {
                    str = base.Request.QueryString["temp"].ToString();
                }
                string dirPath = base.Server.MapPath("../" + str);
                // The root is the parent of this page's folder; a temp value such as "../../x"
                // that resolves above it is replaced by the default folder.
                if (!IsInside(dirPath, base.Server.MapPath("../")))
                {
                    str = "templates";
                    dirPath = base.Server.MapPath("../" + str);
                }
                DirectoryInfo info = new DirectoryInfo(dirPath);
                foreach (DirectoryInfo info2 in info.GetDirectories())
                {
                    DataRow row = table.NewRow();
                    // The folder path is URL-encoded for the href and the name is HTML-encoded for
                    // the text.
                    row["file"] = "<img src='skin/fold.gif' /><a href='htm_temp_list.aspx?temp=" + HttpUtility.UrlEncode(str + "/" + info2.Name) + "'>" + HttpUtility.HtmlEncode(info2.Name) + "</a>";
                    row["intro"] = "模板文件夹";
                    table.Rows.Add(row);
                }
                this.Label1.Text = HttpUtility.HtmlEncode(str);
                FileInfo[] files = info.GetFiles();
                foreach (FileInfo info3 in files)
                {
                    // The test uses Contains, not an ending match, so "a.htm.bak" is also listed;
                    // ".htm" alone already covers ".html" and ".shtml".
                    if (info3.Name.Contains(".htm") || (info3.Name.Contains(".html") || info3.Name.Contains(".inc")) || info3.Name.Contains(".shtml"))
                    {
                        DataRow row2 = table.NewRow();
                        // The path sits in a JavaScript string inside an onclick attribute, so it
                        // is encoded for JavaScript first and then for the HTML attribute.
                        row2["file"] = "<img src='skin/htm.gif' /><a href='#' onclick=\"ok('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(str + "/" + info3.Name)) + "')\" >" + HttpUtility.HtmlEncode(info3.Name) + "</a>";
                        // tempname.inc holds "file,description" lines read as gb2312, and it is
                        // reread for every listed file. When several lines match, the last one
                        // wins. If the file exists but no line matches, intro stays empty. A line
                        // whose first field matches must contain a comma.
                        string path = base.Server.MapPath("../" + str + "/tempname.inc");
                        if (File.Exists(path))
                        {
                            string[] strArray;
                            StreamReader reader = new StreamReader(path, Encoding.GetEncoding("gb2312"));
                            string str3 = "";
                            while ((str3 = reader.ReadLine()) != null)
                            {
                                char[] separator = new char[] { ',' };
                                strArray = str3.Split(separator);
                                if (strArray[0] == info3.Name)
                                {
                                    row2["intro"] = strArray[1];
                                }
                            }
                            reader.Close();
                        }
                        else
                        {
                            row2["intro"] = "未知模板";
                        }
                        table.Rows.Add(row2);
                    }
                }
                this.Repeater1.DataSource = table;
                this.Repeater1.DataBind();
            }
        }
    }
}

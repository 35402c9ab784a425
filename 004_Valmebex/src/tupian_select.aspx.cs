/*
 * Image browser popup that lists the subfolders and image files of a folder under the site root,
 * named by the temp query value and defaulting to upload. Folder links reopen this page one level
 * deeper, and image links call the client-side ok function with the image's site path. A folder
 * that resolves outside the site root falls back to upload, checked by IsUnderBase.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

/// <summary>
/// 图片浏览
/// </summary>
public partial class admin_tupian_select : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
                // Only the file column is filled; intro stays empty for the repeater.
                DataTable dt = new DataTable();
                DataColumn dc = new DataColumn();
                dc.ColumnName = "file";
                dt.Columns.Add(dc);
                DataColumn intro = new DataColumn();
                intro.ColumnName = "intro";
                dt.Columns.Add(intro);
                string temp = "upload";
                if (Request.QueryString["temp"] != null)
                {
                    temp = Request.QueryString["temp"].ToString();
                }

                // Trailing separators are trimmed so that the prefix test in IsUnderBase compares
                // like with like.
                string basePath = Path.GetFullPath(Server.MapPath("../")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                // MapPath refuses a path above the root; that also counts as outside.
                string targetPath = "";
                try { targetPath = Path.GetFullPath(Server.MapPath("../" + temp + "")); } catch (HttpException) { }
                if (!IsUnderBase(basePath, targetPath))
                {
                    temp = "upload";
                    targetPath = Path.GetFullPath(Server.MapPath("../" + temp + ""));
                }

                DirectoryInfo di = new DirectoryInfo(targetPath);
                DirectoryInfo[] arr = di.GetDirectories();
                foreach (DirectoryInfo file in arr)
                {
                    DataRow row = dt.NewRow();
                    // The link target is URL-encoded, then attribute-encoded for the href, and the
                    // visible name is HTML-encoded.
                    row["file"] = "<img src='skin/fold.gif' /><a href='" + HttpUtility.HtmlAttributeEncode("tupian_select.aspx?temp=" + HttpUtility.UrlEncode(temp + "/" + file.Name)) + "' >" + HttpUtility.HtmlEncode(file.Name) + "</a>";
                    dt.Rows.Add(row);
                }
                Label1.Text = HttpUtility.HtmlEncode(temp);
                FileInfo[] filearr = di.GetFiles();
                foreach (FileInfo file in filearr)
                {
                    if (file.Name.ToLower().Contains(".bmp") || file.Name.ToLower().Contains(".jpg") || file.Name.ToLower().Contains(".jpeg") || file.Name.ToLower().Contains(".gif") || file.Name.ToLower().Contains(".png"))
                    {
                        DataRow row = dt.NewRow();
                        // The path is JavaScript-escaped for the ok('...') argument and then
                        // attribute-encoded, because it sits inside onclick.
                        row["file"] = "<img src='skin/image.gif' /><a href='#' onclick=\"ok('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode("/" + temp + "/" + file.Name)) + "')\" >" + HttpUtility.HtmlEncode(file.Name) + "</a>";
                        dt.Rows.Add(row);
                    }
                }
                Repeater1.DataSource = dt;
                Repeater1.DataBind();
        }
    }

    private static bool IsUnderBase(string basePath, string fullPath)
    {
        string trimmed = fullPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        // Accepts the root itself or anything below it; adding the separator keeps a sibling such
        // as 'C:\site2' from passing as under 'C:\site', and an empty path from a refused MapPath
        // matches neither test.
        return trimmed.Equals(basePath, StringComparison.OrdinalIgnoreCase)
            || trimmed.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
    }
}

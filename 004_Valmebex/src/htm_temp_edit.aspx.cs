/*
 * Edits a template file under the site root, the parent of this folder. The file query value is a
 * path relative to that root. The file is read into tempcontent on first load and written back by
 * the save button. Both steps resolve the path through GetSitePath, which returns null when the
 * path lands outside the root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ATL.IO;

public partial class admin_htm_temp_edit : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["file"] != null)
            {
                IOStream io = new IOStream();

                string filepath = Request.QueryString["file"].ToString();

                temppath.Text = filepath;

                // A path outside the root leaves tempcontent empty, though temppath still shows
                // the requested value.
                string fullpath = GetSitePath(filepath);
                if (fullpath != null)
                {
                    tempcontent.Text = io.ReadFile(fullpath);
                }
            }
            
        }
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        IOStream io = new IOStream();

        // The path comes from temppath, so it is checked again on save, not only when it first
        // arrived.
        string fullpath = GetSitePath(temppath.Text);
        if (fullpath == null)
        {
            return;
        }

        io.WriteFile(fullpath, tempcontent.Text);

        Response.Redirect("Erro.aspx?eid=模版保存成功!&url=htm_temp_list.aspx", false);
    }

    private string GetSitePath(string relative)
    {
        // The root is normalised and given a trailing separator so the prefix test cannot match a
        // sibling folder with a longer name. For example, root C:\site\ does not admit
        // C:\site2\a.htm.
        string root = System.IO.Path.GetFullPath(Server.MapPath("../"));
        if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            root += System.IO.Path.DirectorySeparatorChar;
        }
        // GetFullPath resolves segments such as ".." before the check, so "../x" under the root
        // resolves above it and is refused.
        string full = System.IO.Path.GetFullPath(root + relative);
        if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        return full;
    }
}

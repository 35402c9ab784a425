/*
 * Lists Fm_affiche rows in GridView1 through FormPaging1 and offers edit, single delete and batch
 * delete. Edit redirects to sys_affiche_edit.aspx with the row's DataKeys value. Both delete paths
 * call sys_affiche.Affiche_Delete with an Affiche entity holding that key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class Admin_sys_affiche_list : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GetPage("");
    }
    private void GetPage(string where)
    {
        FormPaging1.TableName = "Fm_affiche";
        FormPaging1.ColName = "aff_id";
        FormPaging1.Where = "";
        FormPaging1.Gv = GridView1;
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // The key comes from DataKeys, not from a cell, so it does not depend on which columns are
        // shown.
        Response.Redirect("sys_affiche_edit.aspx?aff_id=" + int.Parse(GridView1.DataKeys[e.NewEditIndex].Value.ToString()) + "", false);
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Valmebex.Bussiness.sys_affiche affiche = new sys_affiche();
        Valmebex.EntityClass.Affiche data = new Affiche();
        data.aff_id = int.Parse(GridView1.DataKeys[e.RowIndex].Value.ToString());
        if (affiche.Affiche_Delete(data))
        {
            Response.Redirect("Erro.aspx?eid=网站公告信息删除成功!&url=sys_affiche_list.aspx", false);
        }
        else
        {
            // On failure the message page is pointed back at this exact URL, query string
            // included.
            Response.Redirect("Erro.aspx?eid=网站公告信息删除失败!&url=" + Request.Url.AbsoluteUri + "", false);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.sys_affiche affiche = new sys_affiche();
        // One Affiche object is reused, and only aff_id changes for each checked row.
        Valmebex.EntityClass.Affiche data = new Affiche();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            // Only rows on the current grid page are scanned, with CheckBox2 found by ID in the
            // first cell.
            if (((CheckBox)GridView1.Rows[i].Cells[0].FindControl("CheckBox2")).Checked)
            {
                data.aff_id = int.Parse(GridView1.DataKeys[i].Value.ToString());
                // Each delete's result is not read; the redirect below follows regardless.
                affiche.Affiche_Delete(data);
            }

        }
        Response.Redirect("Erro.aspx?eid=所选网站公告信息删除成功&url=sys_affiche_list.aspx", false);
    }
}

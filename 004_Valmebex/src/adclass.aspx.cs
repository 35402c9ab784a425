/*
 * Manages ad categories. FormPaging1 lists Fm_adclass rows in GVad. One form both adds and edits,
 * depending on which of two radio buttons is checked. Row editing copies a grid row into the form
 * and switches to edit mode, so the next click updates that acid. Row deleting removes the
 * category and then its ads.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valmebex.Bussiness;
using Valmebex.EntityClass;
public partial class admin_adclass : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Paging is set up on every request, postbacks included, with an empty filter.
        GetPage("");
    }

    private void GetPage(string where)
    {

        FormPaging1.TableName = "Fm_adclass";

        FormPaging1.ColName = "acid";


        FormPaging1.Where = where;

        FormPaging1.Gv = GVad;
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Valmebex.EntityClass.adclass m = new Valmebex.EntityClass.adclass();
        m.acname = acname.Text;
        m.acintro = acintro.Text;

        Valmebex.Bussiness.ad ad = new Valmebex.Bussiness.ad();


        if (actype_add.Checked == true)
        {

            ad.ADD(m);

            Response.Redirect("Erro.aspx?eid=新分类添加成功!&url=adclass.aspx", false);
        }
        else if (actype_edit.Checked == true)
        {
            // acid is the hidden field filled by GVad_RowEditing with the key of the row being
            // edited.
            m.acid = int.Parse(acid.Value);

            ad.Update(m);

            Response.Redirect("Erro.aspx?eid=分类信息修改成功!&url=adclass.aspx", false);
        }
    }
    protected void GVad_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Valmebex.Bussiness.public_select select=new public_select();

        int classId;
        // A non-numeric first cell ends the delete without touching the database.
        if (!int.TryParse(GVad.Rows[e.RowIndex].Cells[0].Text, out classId))
        {
            return;
        }

        if(select.Queryps("delete from Fm_adclass where acid="+classId)==true)
        {
            // Ads in the category are deleted only after the category delete reports success.
            if(select.Queryps("delete from Fm_ad where acid="+classId)==true)
            {
                Response.Redirect("Erro.aspx?eid=该分类删除成功!&url=adclass.aspx", false);
            }

        }
    }
    protected void GVad_RowEditing(object sender, GridViewEditEventArgs e)
    {

        actype_edit.Checked = true;



        acid.Value = GVad.Rows[e.NewEditIndex].Cells[0].Text;

        // Grid cells hold HTML-encoded text, so decoding turns entities such as &amp; back into
        // characters before they reach the text boxes.
        acname.Text = HttpUtility.HtmlDecode(GVad.Rows[e.NewEditIndex].Cells[1].Text);

        acintro.Text = HttpUtility.HtmlDecode(GVad.Rows[e.NewEditIndex].Cells[2].Text);
    }
}

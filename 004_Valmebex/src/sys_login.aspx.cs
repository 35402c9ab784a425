/*
 * Lists Fm_login records through the FormPaging1 control and deletes either the checked rows or
 * the whole table.
 */
using Valmebex.Bussiness;
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.SessionState;
public partial class Admin_sys_login : BasePage
{
    #region views
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, so the pager is set up before the delete
        // handlers read GridView1.
        GetPage("");
    }
    #endregion

    private void GetPage(string where)
    {
        FormPaging1.TableName = "Fm_login";
        FormPaging1.ColName = "lo_id";
        FormPaging1.Where = where;
        FormPaging1.Gv = GridView1;
    }

    #region 删除登录
    protected void Button1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.Fm_Admin_Login fal = new Fm_Admin_Login();
        Valmebex.EntityClass.Login l = new Valmebex.EntityClass.Login();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            // Row i pairs with DataKeys[i], which holds that row's lo_id, and the same Login
            // object is reused with its lo_id overwritten each time.
            CheckBox cb = GridView1.Rows[i].Cells[0].FindControl(@"CheckBox1") as CheckBox;
            if (cb.Checked == true)
            {
                l.lo_id = int.Parse(GridView1.DataKeys[i].Value.ToString());
                fal.Login_Ip_del(l);
            }
        }
        Response.Redirect(@"Erro.aspx?eid=网站后台登录信息删除成功!&url=sys_login.aspx",false);
    }
    #endregion

    #region 清空记录
    protected void Button2_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.public_select ps = new public_select();
        // There is no where clause, so every login record is removed.
        ps.Queryps(@"delete from Fm_login");
        Response.Redirect(@"Erro.aspx?eid=网站后台登录信息删除成功!&url=sys_login.aspx", false);

    }
    #endregion
}

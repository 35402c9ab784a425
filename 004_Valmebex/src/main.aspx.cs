/*
 * Admin home page: on first load it shows the signed-in user's nickname and role, looked up by the
 * session uid, and four counts: users, documents, documents awaiting audit (audit=0) and comments.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// 后台首页
/// </summary>
public partial class Main : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Valmebex.Bussiness.public_select select = new Valmebex.Bussiness.public_select();
            //当前用户
            DataView userview = select.Getps("Fm_user_view", "u_nc,r_name", "u_id=" + int.Parse(Session["uid"].ToString()) + "");
            nicheng.Text = userview[0]["u_nc"].ToString();
            role.Text = userview[0]["r_name"].ToString();
            //统计信息
            UserCount.Text = select.Getps("Fm_user", "count(u_id) as num", "")[0]["num"].ToString();
            Document.Text = select.Getps("Fm_model_main", "count(docid) as num", "")[0]["num"].ToString();
            Audit.Text = select.Getps("Fm_model_main", "count(docid) as num", "audit=0")[0]["num"].ToString();
            Comment.Text = select.Getps("Fm_comment", "count(comid) as num", "")[0]["num"].ToString();
        }
    }
}

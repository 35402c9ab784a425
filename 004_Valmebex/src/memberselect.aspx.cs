/*
 * Shows the signed-in member's profile and statistics on every load, including postbacks. It uses
 * the quote-escaped session name to query the user view, the login log and the article table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valmebex.Bussiness;

public partial class member_memberselect : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["membername"] == null)
        {
            Response.Redirect("login.aspx");
        }
        string username = Session["membername"].ToString().Replace("'", "''");
        Valmebex.Bussiness.public_select p = new public_select();
        //取得个人信息
        DataView d1 = p.Getps("Fm_user_view", "u_name,u_nc,u_mail,r_name", "u_name='" + username + "'");
        //取得登陆次数
        DataView d2 = p.Getps("Fm_login", "count(*) as num", "lo_user='" + username + "'");
        // If several rows match, the last one fills the labels; with none, the labels keep their
        // markup text.
        foreach (DataRow d in d1.Table.Rows)
        {
            Lab_user.Text = d["u_name"].ToString();
            Lab_nc.Text = d["u_nc"].ToString();
            Lab_mail.Text = d["u_mail"].ToString();
            Lab_role.Text = d["r_name"].ToString();
        }
        Lab_login.Text = d2[0]["num"].ToString();
        //取得投稿量
        DataView d3 = p.Getps("Fm_model_main", "count(*) as num,sum(click) as ck,sum(topclick) as up,sum(tread) as td", "username='" + username + "'");
        foreach (DataRow d in d3.Table.Rows)
        {
            Lab_doc.Text = d["num"].ToString();
            Lab_click.Text = d["ck"].ToString();
            Lab_top.Text = d["up"].ToString();
            Lab_tread.Text = d["td"].ToString();
        }
        //审核文章数
        Lab_audit.Text = p.Getps("Fm_model_main", "count(*) as num", "username='" + username + "' and audit=1")[0]["num"].ToString();
        //审核中文章数
        Lab_auditing.Text = p.Getps("Fm_model_main", "count(*) as num", "username='" + username + "' and audit=0")[0]["num"].ToString();

    }
}

/*
 * Lets visitors submit an article. On the first load it reads the site-wide "tougao" setting. If
 * the setting is on, it fills Drop_column with visible, submission-enabled columns whose attribute
 * is neither 1 nor 2, ordered by cl_px, with a value-0 placeholder at the top. If the setting is
 * off, it alerts and hides the form. bt_save_Click checks the Session captcha, asks Column.Doc
 * whether the chosen column accepts documents, and inserts a model_main row. It then uses the
 * returned docid to insert the model_article body and redirects to the message page on success.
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

public partial class tougao : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            Valmebex.Bussiness.public_select fm = new public_select();
            // bool.Parse reads the first Fm_webset row's "tougao" text after lowercasing, so
            // "True" and "true" both enable the page.
            if (bool.Parse(fm.Getps("Fm_webset", "tougao", "").Table.Rows[0]["tougao"].ToString().ToLower()))
            {
                Drop_column.DataSource = fm.Getps("Fm_column", "cl_id,cl_name", "cl_xs=1 and cl_tg=1 and cl_attribute<>2 and cl_attribute<>1 order by cl_px asc");
                Drop_column.DataTextField = "cl_name";
                Drop_column.DataValueField = "cl_id";
                Drop_column.DataBind();
                ListItem listitem = new ListItem();
                listitem.Value = "0";
                listitem.Text = "请选择栏目";

                // The placeholder has value 0, so choosing nothing passes 0 to Column.Doc.
                Drop_column.Items.Insert(0, listitem);
            }
            else
            {
                Response.Write("<script>alert('匿名投稿功能没有启用!');</script>");
                form1.Visible = false;
            }
            
        }
    }
    protected void bt_save_Click(object sender, ImageClickEventArgs e)
    {
        // The typed code must equal the Session value exactly, with case counted. The check fails
        // when no code is held in Session.
        if (Session["CheckCode"] != null && Check_code.Text == Session["CheckCode"].ToString())
        {
            Valmebex.Bussiness.Column bll = new Valmebex.Bussiness.Column();
            if (bll.Doc(int.Parse(Drop_column.SelectedValue)))
            {
                Valmebex.EntityClass.model_main model = new Valmebex.EntityClass.model_main();
                model.title = doctitle.Text;
                model.head = false;
                model.map = false;
                model.flash = false;
                model.commend = false;
                model.bold = false;
                model.colid = int.Parse(Drop_column.SelectedValue);
                model.thumbnail = thumbnail.Value;
                model.writertime = System.DateTime.Now;
                // A logged-in member's Session name is stored as the username. Otherwise a fixed
                // anonymous label is used.
                if (Session["membername"] != null)
                {
                    model.username = Session["membername"].ToString();
                }
                else
                {
                    model.username = "匿名投稿";
                }

                model.click = 1;
                // The entry is saved unaudited with comments open. The success message asks the
                // user to wait for review.
                model.audit = false;
                model.comment = true;
                model.color = "";
                model.keyword = "";
                model.intro = intro.Text;
                model.html = false;
                model.topclick = 0;
                model.tread = 0;

                Valmebex.Bussiness.model_main mBll = new Valmebex.Bussiness.model_main();
                // model_main_add returns the new document id, which links the article body row to
                // the main row.
                int docid = mBll.model_main_add(model);
                Valmebex.EntityClass.model_article fm = new Valmebex.EntityClass.model_article();
                fm.docid = docid;
                fm.content = FCKeditor1.Value;
                fm.author = author.Text;
                fm.source = source.Text;
                if (mBll.model_article_add(fm))
                {
                    // Erro.aspx accepts "/tougao.aspx" as a root-relative link, so it shows the
                    // message and returns here after 3 seconds. Passing true ends this response.
                    Response.Redirect("member/Erro.aspx?eid=恭喜你投稿成功,请等待网站管理的审核!&url=/tougao.aspx", true);
                }
                else
                {
                    Response.Write("<script>alert('文档发布出错 !');</script>");
                }
               
            }
            else
            {
                Response.Write("<script>alert('你所选择的栏目不允许投稿 !');</script>");
            }
        }
        else
        {

            Response.Write("<script>alert('请输入正确的验证码!');</script>");
        }
    }
}

/*
 * Serves an article's comment page and answers several form posts by writing plain text to the
 * response. A post with "type" "0" adds a comment, and any other "type" returns the comment count
 * for "docid". A post with "comid" and "sa" adds one to a comment's support count ("s") or its
 * against count, and returns the new value. On a first request with a "docid" query value, the
 * page shows the article title link when comments are open, or hides the form when they are
 * closed. On every request with docid, it points FormPaging_Rep1 at that article's Fm_comment
 * rows. ReturnComment, which reads the article's "comment" flag, gates showing, counting and
 * adding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;
using Valmebex.EntityClass;

public partial class comment : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Form["type"] != null)
        {
            string type = Request.Form["type"].ToString();
            Response.ContentType = "text/html";
            if (type == "0")
            {
                if (Request.Form["username"] != null && Request.Form["content"] != null)
                {
                    Response.Write(CommentAdd(Request.Form["username"].ToString(), Request.Form["content"].ToString()));

                }
                else
                {
                    Response.Write("参数传递失败!");
                }

            }
            else
            {
                // For this branch "docid" must be a posted integer.
                Response.Write(GetCommentCount(int.Parse(Request.Form["docid"].ToString())));
            }
            // Flush and Close send the text reply. Close does not stop execution, so the checks
            // below are still evaluated.
            Response.Flush();
            Response.Close();

        }
        // Both fields must be posted. The & evaluates both null checks, which has no side effects
        // here.
        if ((Request.Form["comid"] != null) & (Request.Form["sa"] != null))
        {
            Response.ContentType = "text/html";
            // comid is parsed as an int, so only a number is placed into the update and select
            // text.
            int comid = int.Parse(Request.Form["comid"].ToString());
            string type = Request.Form["sa"].ToString();
            public_select fm = new public_select();
            if (type == "s") 
            {
                // The update comes first, then the row is read again, so the reply is the count
                // stored after the increment.
                fm.Queryps("update Fm_comment set support=support+1 where comid=" + comid + "");
                Response.Write(fm.Getps("Fm_comment", "support", "comid=" + comid + "")[0]["support"].ToString());
            }
            else
            {
                fm.Queryps("update Fm_comment set against=against+1 where comid=" + comid + "");
                Response.Write(fm.Getps("Fm_comment", "against", "comid=" + comid + "")[0]["against"].ToString());
            }

        
             Response.Flush();
            Response.Close();
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["docid"] != null)
            {
                public_select fm = new public_select();
                int docid = int.Parse(Request.QueryString["docid"].ToString());
                System.Data.DataView dv = fm.Getps("Fm_model_article_view", "title,path,html", "docid=" + docid + "");


                if (ReturnComment(docid))
                {
                    Hiddendocid.Value = docid.ToString();

                    cont_title.Text = dv[0]["title"].ToString();
                    cont_title.Target = "_blank";
                    // An article whose "html" flag is "true" links to its stored static path.
                    // Otherwise it links to article.aspx with its docid.
                    if (dv[0]["html"].ToString().ToLower() == "true")
                    {
                        cont_title.NavigateUrl = dv[0]["path"].ToString();
                    }
                    else
                    {
                        cont_title.NavigateUrl = "/article.aspx?docid=" + docid;
                    }
                    Title = "评论--"+dv[0]["title"].ToString();
                }
                else
                {
                    
                    Response.Write("<script>alert('该文章评论已被关闭!');</script>");
                    form1.Visible = false;
                    Title = "该文章评论已被关闭!";
                }

            }
        }
       
        
        
        // This runs on postbacks too, outside the IsPostBack check. The paging control therefore
        // has its table, filter and target on every request before its own handlers call BindPage.
        if (Request.QueryString["docid"] != null)
        {
            FormPaging_Rep1.TableName = "Fm_comment";

            FormPaging_Rep1.ColName = "lou";
            FormPaging_Rep1.Rep = Rep_Comment;
            FormPaging_Rep1.Where = "docid=" + int.Parse(Request.QueryString["docid"].ToString()) + "";
            FormPaging_Rep1.Order = 0;

        }
    }
    /// <summary>
    /// The count is returned only when comments are open. It uses count(*) aliased as num, so an
    /// article with no comments returns "0".
    /// </summary>
    private string GetCommentCount(int docid)
    {
        if (ReturnComment(docid))
        {
            public_select fm = new public_select();
            return fm.Getps("Fm_comment", "count(*) as num", "docid=" + docid + "")[0]["num"].ToString();
        }
        else
        {
            return "该文章评论已被关闭";
        }
    }
    /// <summary>
    /// docid comes from the posted form first, then from the query string. It stays 0 if neither is
    /// present, and ReturnComment then decides for docid 0.
    /// </summary>
    private string CommentAdd(string username, string cont)
    {
        int docid = 0;
        if (Request.Form["docid"] != null)
        {
            docid = int.Parse(Request.Form["docid"].ToString());

        }
        else
        {
            if (Request.QueryString["docid"] != null)
            {
                docid = int.Parse(Request.QueryString["docid"].ToString());
            }
        }
        if (ReturnComment(docid))
        {
            Valmebex.Bussiness.Comments fm = new Valmebex.Bussiness.Comments();
            Valmebex.EntityClass.Comments model = new Valmebex.EntityClass.Comments();
            model.docid = docid;
            model.username = username;
            model.content = cont;
            model.writetime = System.DateTime.Now;
            model.ip = Request.UserHostAddress;
            // The lou value is obtained from Comments.GetLou with docid already set. It is the
            // column that FormPaging_Rep1 pages by.
            model.lou = fm.GetLou(model);
            // New comments start at zero. The comid/sa posts raise these counts later.
            model.support = 0;
            model.against = 0;
            if (fm.CommentAdd(model))
            {
                return "您的评论发表成功!";
            }
            else
            {
                return "您的评论发表失败!";
            }
        }
        else
        {
            return "该文章评论已被关闭";
        }
    }
    /// <summary>
    /// true是可以评论,false不能评论
    /// </summary>
    private bool ReturnComment(int docid)
    {
        public_select fm = new public_select();
        System.Data.DataView dv=fm.Getps("Fm_model_article_view", "comment","docid=" + docid + "");
        // Returns true only when the article row exists and its "comment" value is "true" in any
        // case. A missing article returns false.
        if (dv.Count > 0 && dv[0]["comment"].ToString().ToLower() == "true")
        {
            return true;
        }
        else
        {
            return false;
         }
    }
}

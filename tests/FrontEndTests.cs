/*
 * Exercises public and member pages with new anonymous Browser sessions, seeding sections,
 * documents, notices and users straight into the database instead of going through admin forms.
 * Section and Doc insert rows and return their ids, Article builds the fields of the submission
 * form, and MemberLogin posts the member login form so later requests in the same Browser are
 * signed in. Several checks post raw form data to endpoints that reply with a bare string.
 */
using Xunit;

using static Valmebex.Tests.Check;

namespace Valmebex.Tests;

[Collection("site")]
public class FrontEndTests(SiteFixture site)
{
    static int Int(string sql, params (string, object)[] p) => Convert.ToInt32(Db.Scalar(sql, p));
    /// <summary>
    /// With no attr it returns the element's trimmed text, otherwise that attribute. It returns
    /// null when no element has the id.
    /// </summary>
    static string? Id(WebPage p, string id, string attr = "") =>
        attr == "" ? p.Document.GetElementById(id)?.TextContent.Trim() : p.Document.GetElementById(id)?.GetAttribute(attr);

    /// <summary>A top-level section; attribute 1 is a cover, 2 a link; tg 0 closes it to submission.</summary>
    static int Section(string name, int attribute = 0, int tg = 1)
    {
        // The next id is max+1, or 1 on an empty table thanks to coalesce.
        int id = Int("select coalesce(max(cl_id),0)+1 from Fm_column");
        // Every section shares the folder 'fe/' and the content template '{docid}.html'. cl_parent
        // is "f" plus the last digit of the id, so id 23 gives "f3".
        Db.Exec("insert into Fm_column(cl_id,cl_name,cl_attribute,cl_tg,cl_parent,cl_path,cl_content) values(@i,@n,@a,@t,@p,'fe/','{docid}.html')",
            ("@i", id), ("@n", name), ("@a", attribute), ("@t", tg), ("@p", "f" + id % 10));
        return id;
    }

    static int Doc(int col, string title, int comment = 1, int html = 0)
    {
        // audit is set to 1, so the document is published.
        Db.Exec("insert into Fm_model_main(colid,title,username,comment,html,audit) values(@c,@t,'fe',@m,@h,1)",
            ("@c", col), ("@t", title), ("@m", comment), ("@h", html));
        // The highest docid with the title is taken because titles can repeat across runs.
        return Int("select max(docid) from Fm_model_main where title=@t", ("@t", title));
    }

    /// <summary>
    /// Check_code carries the captcha answer.
    /// </summary>
    static (string, string?)[] Article(string title, int col, string code) =>
        [("doctitle", title), ("Drop_column", col.ToString()), ("author", "作者"), ("source", "来源"), ("FCKeditor1", "<p>正文</p>"), ("Check_code", code)];

    static async Task<WebPage> MemberLogin(Browser b, string name, string pass)
    {
        var login = await b.Get("/member/login.aspx");
        // Returns the page reached after the login post, which is where alerts or the member frame
        // show up.
        return await b.Post(login, "ImageButton1.x", ("username", name), ("password", pass));
    }

    [Fact]
    public async Task Comments_are_added_by_floor_counted_and_voted_and_refused_when_closed()
    {
        int col = Section("评论栏目");
        int doc = Doc(col, "评论文档"), stat = Doc(col, "静态文档", html: 1), closed = Doc(col, "关闭文档", comment: 0);
        var b = site.NewBrowser();
        // Posts the fields straight to comment.aspx and returns the trimmed body text.
        async Task<string> Raw(int d, params (string, string?)[] f) => (await b.PostRaw("/comment.aspx?docid=" + d, f)).Html.Trim();
        (string, string?)[] Add(int d, string text) => [("type", "0"), ("docid", d.ToString()), ("username", "网友"), ("content", text)];

        Assert.Equal("您的评论发表成功!", await Raw(doc, Add(doc, "第一条")));
        Assert.Equal("您的评论发表成功!", await Raw(doc, Add(doc, "第二条")));
        Assert.Equal("2", await Raw(doc, ("type", "1"), ("docid", doc.ToString())));
        var rows = Db.Rows("select comid, lou, ip from Fm_comment where docid=@d order by comid", ("@d", doc));
        // Floors are numbered 1 and 2 in the order the comments were posted.
        Assert.Equal([1, 2], rows.Select(r => Convert.ToInt32(r["lou"])));
        Assert.Equal("127.0.0.1", rows[0]["ip"]);
        var first = rows[0]["comid"]!.ToString();
        // Two "s" votes give 1 and then 2, and an "a" vote gives 1, so each kind keeps its own
        // count.
        Assert.Equal("1", await Raw(doc, ("comid", first), ("sa", "s")));
        Assert.Equal("2", await Raw(doc, ("comid", first), ("sa", "s")));
        Assert.Equal("1", await Raw(doc, ("comid", first), ("sa", "a")));

        var page = await b.Get("/comment.aspx?docid=" + doc);
        Assert.Equal("/article.aspx?docid=" + doc, Id(page, "cont_title", "href"));
        Assert.True(page.Text.IndexOf("第一条") < page.Text.IndexOf("第二条"));
        // A static document links to cl_path plus the content template, which here is
        // /fe/<docid>.html.
        Assert.Equal($"/fe/{stat}.html", Id(await b.Get("/comment.aspx?docid=" + stat), "cont_title", "href"));

        var shut = await b.Get("/comment.aspx?docid=" + closed);
        Assert.Contains("该文章评论已被关闭!", shut.Alerts);
        // A closed document shows an alert and no form.
        Assert.Null(shut.Document.QuerySelector("form"));
        Assert.Equal("该文章评论已被关闭", await Raw(closed, Add(closed, "不该存")));
        Assert.Equal("该文章评论已被关闭", await Raw(closed, ("type", "1"), ("docid", closed.ToString())));
        // Neither the page nor the raw post stored a comment.
        Assert.Equal(0, Int("select count(*) from Fm_comment where docid=@d", ("@d", closed)));
    }

    [Fact]
    public async Task Notices_are_listed_newest_first_and_shown_one_by_aid()
    {
        // Both notices are inserted in one statement, old one first.
        Db.Exec("insert into Fm_affiche(aff_title,aff_content,aff_user) values('旧公告','旧内容','甲'),('新公告','新内容','乙')");
        int id = Int("select max(aff_id) from Fm_affiche where aff_title='新公告'");
        var b = site.NewBrowser();
        var list = await b.Get("/affiche.aspx");
        Assert.True(list.Html.IndexOf("新公告") < list.Html.IndexOf("旧公告"));
        var one = await b.Get("/affiche.aspx?aid=" + id);
        Assert.Equal(("新公告", "乙", "新内容"), (Id(one, "afftitle"), Id(one, "affuser"), Id(one, "affcontent")));
        Assert.NotEmpty(Id(one, "afftime")!);
        // a stale id shows the list alone
        var stale = await b.Get("/affiche.aspx?aid=" + (id + 1000));
        // An unknown aid leaves the title empty but still lists the notices.
        Assert.Equal(("", true), (Id(stale, "afftitle"), stale.Text.Contains("新公告")));
    }

    [Fact]
    public async Task Tougao_offers_open_sections_refuses_bad_code_and_closed_sections_and_stores_unaudited()
    {
        int open = Section("投稿开放"), cover = Section("封面栏目"), link = Section("链接栏目"), shut = Section("不许投稿");
        var b = site.NewBrowser();
        // Anonymous submission is switched off, and finally switches it back on even if the checks
        // fail.
        Db.Exec("update Fm_webset set tougao=0");
        try
        {
            var off = await b.Get("/tougao.aspx");
            Assert.Contains("匿名投稿功能没有启用!", off.Alerts);
            Assert.Null(off.Field("doctitle"));
        }
        finally { Db.Exec("update Fm_webset set tougao=1"); }

        // the form is taken while all four are open; three then become a cover, a link and closed
        var page = await b.Get("/tougao.aspx");
        // The sections change only after page was loaded, so its dropdown still lets the test post
        // their ids.
        Db.Exec($"update Fm_column set cl_attribute=1 where cl_id={cover}; update Fm_column set cl_attribute=2 where cl_id={link}; update Fm_column set cl_tg=0 where cl_id={shut}");
        var offered = (await b.Get("/tougao.aspx")).Document.QuerySelectorAll("#Drop_column option").Select(o => int.Parse(o.GetAttribute("value")!));
        // Intersecting with the four ids ignores sections created by other tests.
        Assert.Equal([open], offered.Intersect([open, cover, link, shut]));
        // no captcha loaded: the code cannot match
        Assert.Contains("请输入正确的验证码!", (await b.Post(page, "bt_save.x", Article("匿名稿", open, ""))).Alerts);
        await b.SetCaptcha("1234");
        Assert.Contains("请输入正确的验证码!", (await b.Post(page, "bt_save.x", Article("匿名稿", open, "9999"))).Alerts);
        foreach (var c in new[] { cover, link, shut })
            Assert.Contains("你所选择的栏目不允许投稿 !", (await b.Post(page, "bt_save.x", Article("匿名稿", c, "1234"))).Alerts);
        Assert.Equal(0, Int("select count(*) from Fm_model_main where title='匿名稿'"));

        var done = await b.Post(page, "bt_save.x", Article("匿名稿", open, "1234"));
        Assert.StartsWith("/member/Erro.aspx", done.Url);
        Assert.Contains("恭喜你投稿成功", Id(done, "Lab"));
        Assert.Equal("/tougao.aspx", Id(done, "Href1", "href"));
        var row = Db.Rows("select m.username, m.audit, m.colid, a.content from Fm_model_main m join Fm_model_article a on a.docid=m.docid where m.title='匿名稿'").Single();
        // An anonymous submission is stored under the anonymous name and left unaudited.
        Assert.Equal(("匿名投稿", false, open, "<p>正文</p>"), ((string)row["username"]!, (bool)row["audit"]!, (int)row["colid"]!, (string)row["content"]!));
    }

    [Fact]
    public async Task Erro_page_links_back_only_to_this_site()
    {
        var b = site.NewBrowser();
        var away = await b.Get("/member/Erro.aspx?eid=提示&url=http://example.org/");
        Assert.Equal("提示", Id(away, "Lab"));
        // An external url gives a "#" link and no redirect.
        Assert.Equal(("#", null), (Id(away, "Href1", "href"), away.Redirect));
    }

    [Fact]
    public async Task Register_checks_name_and_mail_and_the_member_signs_in_to_the_member_centre()
    {
        var b = site.NewBrowser();
        // Posts straight to register.aspx and returns the trimmed reply.
        async Task<string> Reg(params (string, string?)[] f) => (await b.PostRaw("/member/register.aspx", f)).Html.Trim();
        // The name check replies "false" for a taken name and "true" for a free one, and the mail
        // check works the same way.
        Assert.Equal(("false", "true"), (await Reg(("username", site.AdminName)), await Reg(("username", "fe_member"))));
        Assert.Equal(("false", "true"), (await Reg(("mail", "admin@example.com")), await Reg(("mail", "fe@x.cn"))));
        // A full registration replies "1".
        Assert.Equal("1", await Reg(("u_name", "fe_member"), ("u_pass", "pw"), ("nicheng", "小会员"), ("u_mail", "fe@x.cn")));
        var user = Db.Rows("select u_id, u_pass from Fm_user where u_name='fe_member'").Single();
        // The password is stored as an MD5 hex string, compared without regard to case.
        Assert.Equal(Md5("pw"), (string)user["u_pass"]!, ignoreCase: true);
        // A new member gets role 2.
        Assert.Equal(2, Int("select r_id from Fm_urcenter where u_id=@u", ("@u", user["u_id"]!)));
        var form = new PageScript(b, await b.Get("/member/register.aspx"));
        // Three runs of the page's reg() script: a taken name, then a taken mail, then success.
        await form.Set("u_name", "fe_member").Set("u_pass", "pw2").Set("u_pass2", "pw2").Set("u_mail", "fe2@x.cn").Run("reg()");
        await form.Set("u_name", "fe_member2").Set("u_mail", "fe@x.cn").Run("reg()");
        await form.Set("u_mail", "fe2@x.cn").Run("reg()");
        Assert.Equal(["用户名已被使用!", "邮箱已被使用!", "注册成功!"], form.Alerts);
        // Only the last run added a user, so each count is still 1.
        Assert.Equal((1, 1), (Int("select count(*) from Fm_user where u_name='fe_member'"), Int("select count(*) from Fm_user where u_mail='fe2@x.cn'")));

        Assert.Contains("请输入正确的用户名和密码!", (await MemberLogin(b, "fe_member", "bad")).Alerts);
        var main = await MemberLogin(b, "fe_member", "pw");
        Assert.EndsWith("/member/main.aspx", main.Url);
        // The member centre is a frameset of left.aspx and right.aspx.
        Assert.Equal(["left.aspx", "right.aspx"], main.Document.QuerySelectorAll("frame").Select(f => f.GetAttribute("src")));
        Assert.Contains("欢迎", (await b.Get("/member/right.aspx")).Text);
        var links = (await b.Get("/member/left.aspx")).Document.QuerySelectorAll("a").Select(a => a.GetAttribute("href")).ToHashSet();
        // The left menu links are exactly the child menu URLs granted to role 2.
        Assert.Equal(Db.Rows("select murl from Fm_member_menu m join Fm_member_power p on p.mid=m.mid where p.rid=2 and parent<>0").Select(r => (string?)r["murl"]).ToHashSet(), links);
    }

    [Fact]
    public async Task Member_login_gives_administrators_role_0_and_refuses_a_user_without_a_role()
    {
        // A user with no Fm_urcenter row has no role.
        Db.Exec("insert into Fm_user(u_name,u_pass) values('fe_norole',@p)", ("@p", Md5("x")));
        var b = site.NewBrowser();
        Assert.Contains("您无权登陆会员中心,请您联系网站管理员赋予您权限!", (await MemberLogin(b, "fe_norole", "x")).Alerts);
        Assert.EndsWith("/member/main.aspx", (await MemberLogin(b, site.AdminName, site.AdminPass)).Url);
        // An administrator gets role 0, and the menu shows one h4 or li per power row of that
        // role.
        Assert.Equal(Int("select count(*) from Fm_member_power where rid=0"), (await b.Get("/member/left.aspx")).Document.QuerySelectorAll("h4, li").Length);
    }

    [Fact]
    public async Task Member_submits_lists_and_counts_articles_and_edits_profile()
    {
        Db.Exec("insert into Fm_user(u_name,u_pass,u_nc,u_mail) values('fe_writer',@p,'作家','w@x.cn')", ("@p", Md5("pw")));
        // Gives the writer role 2.
        Db.Exec("insert into Fm_urcenter(u_id,r_id) select u_id,2 from Fm_user where u_name='fe_writer'");
        int open = Section("会员栏目"), cover = Section("会员封面", 1);
        var b = site.NewBrowser();
        await MemberLogin(b, "fe_writer", "pw");
        var page = await b.Get("/member/article.aspx");
        Assert.Contains("请输入正确的验证码!", (await b.Post(page, "bt_save.x", Article("会员稿", open, ""))).Alerts);
        await b.SetCaptcha("1234");
        Assert.Contains("你所选择的栏目不允许投稿 !", (await b.Post(page, "bt_save.x", Article("会员稿", cover, "1234"))).Alerts);
        var done = await b.Post(page, "bt_save.x", Article("会员稿", open, "1234"));
        Assert.Equal(("/member/Erro.aspx?eid=新文章发布成功!&url=article.aspx", "新文章发布成功!"), (done.Url, Id(done, "Lab")));
        // A second article is posted so the keyword search below has something to exclude.
        await b.Post(page, "bt_save.x", Article("其他稿", open, "1234"));
        var row = Db.Rows("select docid, username, audit from Fm_model_main where title='会员稿'").Single();
        Assert.Equal(("fe_writer", false), ((string)row["username"]!, (bool)row["audit"]!));
        // Publishes the first article and sets its counters, which the profile page adds up below.
        Db.Exec("update Fm_model_main set audit=1, click=5, topclick=2, tread=1 where docid=@d", ("@d", row["docid"]!));

        var list = await b.Get("/member/articlelist.aspx");
        Assert.Contains("会员稿", list.Text);
        Assert.Contains("其他稿", list.Text);
        var found = await b.Post(list, "Button1", ("keyword", "其他"));
        Assert.EndsWith("articlelist.aspx?kw=其他", found.Url);
        Assert.Contains("其他稿", found.Text);
        Assert.DoesNotContain("会员稿", found.Text);

        var me = await b.Get("/member/memberselect.aspx");
        string[] labels = ["user", "nc", "mail", "role", "login", "doc", "click", "top", "tread", "audit", "auditing"];
        // doc counts both articles, while audit and auditing split them one published and one
        // pending.
        Assert.Equal(["fe_writer", "作家", "w@x.cn", "注册会员", "1", "2", "6", "2", "1", "1", "1"], labels.Select(l => Id(me, "Lab_" + l)));

        var edit = await b.Get("/member/memberedit.aspx");
        Assert.Equal(("fe_writer", "作家"), (Id(edit, "Lab_username"), edit.Field("nicheng")));
        // An empty password keeps the old hash.
        Assert.EndsWith("url=right.aspx", (await b.Post(edit, "ImageButton1.x", ("nicheng", "新昵称"), ("password", ""))).Url);
        Assert.Equal(("新昵称", Md5("pw")), Pass());
        await b.Post(edit, "ImageButton1.x", ("nicheng", "新昵称"), ("password", "pw2"));
        Assert.Equal(Md5("pw2"), Pass().Item2, ignoreCase: true);

        // Reads the writer's nickname and upper-cases the stored hash before returning it.
        static (string, string) Pass()
        {
            var u = Db.Rows("select u_nc, u_pass from Fm_user where u_name='fe_writer'").Single();
            return ((string)u["u_nc"]!, ((string)u["u_pass"]!).ToUpperInvariant());
        }
    }
}

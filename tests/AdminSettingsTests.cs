/*
 * Tests drive the admin pages through a logged-in browser from the shared site fixture, and read
 * or seed the database directly to check each step. The pages covered are site settings, login
 * records with their pager, notices, links, ads with their categories, and single pages. Tests in
 * the "site" collection share one site and database. Each test therefore empties the tables it
 * counts first, and the settings test puts the original values back. The helpers below read spans,
 * checked radios, grid checkboxes and scalar counts from a page or the database.
 */
using Xunit;

using static Valmebex.Tests.Check;

namespace Valmebex.Tests;

/// <summary>Issue 4: site settings, login records, notices, links, ads, single pages and the pagers.</summary>
[Collection("site")]
public class AdminSettingsTests(SiteFixture site)
{
    /// <summary>
    /// Returns "" for a missing element, so pager asserts compare against an empty string instead
    /// of failing on null.
    /// </summary>
    static string Span(WebPage p, string id) => p.Document.GetElementById(id)?.TextContent ?? "";
    /// <summary>
    /// Takes the last radio of the group that carries checked, as a browser does when several do.
    /// Gives null when none of that name is checked.
    /// </summary>
    static string? Checked(WebPage p, string name) =>
        p.Document.QuerySelectorAll("input[type=radio][checked]").LastOrDefault(e => e.GetAttribute("name") == name)?.GetAttribute("value");
    /// <summary>
    /// Every checkbox list here lives in GridView1; only the box id varies per page.
    /// </summary>
    static List<string> Boxes(WebPage p, string id) => Items(p, "GridView1", id);
    /// <summary>
    /// Used both for counts and for reading a single id column, which is why ids come back as long.
    /// </summary>
    static long Count(string sql, params (string, object)[] p) => Convert.ToInt64(Db.Scalar(sql, p));

    [Fact]
    public async Task Site_settings_show_the_row_and_save_every_field()
    {
        var b = await site.Admin();
        var p = await b.Get("/admin/sys_webset.aspx");
        Assert.Equal("测试网站", p.Field("webname"));
        Assert.Equal("true", Checked(p, "member"));
        string[] names = ["webname", "weburl", "indexname", "uppath", "web_keyword", "web_intro", "banquan", "beian", "html"];
        // Captures the shown values so they can be posted back at the end. member is fixed to
        // "true" because the line above proved it.
        var before = names.Select(n => (n, p.Field(n))).Append(("member", "true")).Append(("tougao", Checked(p, "tougao"))).ToArray();

        // Each text field gets "新" in front of its name, e.g. webname becomes 新webname, and both
        // radios are turned off.
        Done(await b.Post(p, "btn_save.x", names.Select(n => (n, (string?)("新" + n))).Append(("member", "false")).Append(("tougao", "false")).ToArray()),
            "系统基本设置信息修改成功!");
        var row = Db.Rows("select * from Fm_webset where sid=1").Single();
        // The indexname field is stored in the title column, so the tuple checks 新indexname
        // against row["title"].
        Assert.Equal(("新webname", "新indexname", "新html", false, false),
            ((string)row["webname"]!, (string)row["title"]!, (string)row["html"]!, Convert.ToBoolean(row["member"]), Convert.ToBoolean(row["tougao"])));

        p = await b.Get("/admin/sys_webset.aspx");
        Assert.Equal(("新web_intro", "false"), (p.Field("web_intro"), Checked(p, "member")));
        // Restores the captured values, since later tests expect the site to be named 测试网站.
        Done(await b.Post(p, "btn_save.x", before), "修改成功");
        Assert.Equal("测试网站", Db.Scalar("select webname from Fm_webset"));
    }

    /// <summary>FormPaging on the login records: 45 rows are 3 pages of 20, 20 and 5.</summary>
    [Fact]
    public async Task Login_records_page_through_refuse_bad_page_numbers_delete_checked_and_clear()
    {
        var b = await site.Admin();
        Db.Exec("delete from Fm_login");
        // Inserts one row per number 1 to 45, named u1..u45, so 20 per page gives pages of 20, 20
        // and 5.
        Db.Exec("insert into Fm_login(lo_user,lo_ip,lo_time) select concat('u',seq),'127.0.0.1',now() from seq_1_to_45");
        var p = await b.Get("/admin/sys_login.aspx");
        // Checks the pager labels (45 rows, current page, 3 pages), the number of row checkboxes,
        // and one user expected on that page.
        void At(string page, int rows, string user)
        {
            Assert.Equal(("45", page, "3"), (Span(p, "FormPaging1_RowCount"), Span(p, "FormPaging1_PeIndex"), Span(p, "FormPaging1_PageRowCount")));
            Assert.Equal(rows, Boxes(p, "CheckBox1").Count);
            Assert.Contains(">" + user + "<", p.Html);
        }
        // Rows come newest first, so page 1 holds u45..u26, page 2 u25..u6 and page 3 u5..u1.
        At("1", 20, "u45");
        // The moves are last (3), previous (3→2), next (2→3), then first (1). Each is traced by a
        // user that only that page shows.
        p = await b.PostBackEvent(p, "FormPaging1$FinallyIndex"); At("3", 5, "u5");
        p = await b.PostBackEvent(p, "FormPaging1$OnIndex"); At("2", 20, "u25");
        p = await b.PostBackEvent(p, "FormPaging1$UnderIndex"); At("3", 5, "u1");
        p = await b.PostBackEvent(p, "FormPaging1$Index"); At("1", 20, "u26");

        // Page 4 is past the 3 pages, and "2a" is not a number; both are refused with alerts and
        // stay on the same page.
        var refused = await b.Post(p, "FormPaging1$Button1", ("FormPaging1$TurnIndex", "4"));
        Assert.Contains("你输入的页码超出范围", refused.Alerts);
        refused = await b.Post(p, "FormPaging1$Button1", ("FormPaging1$TurnIndex", "2a"));
        Assert.Contains("请输入正确的页码", refused.Alerts);
        p = await b.Post(p, "FormPaging1$Button1", ("FormPaging1$TurnIndex", "2"));
        At("2", 20, "u25");

        // On page 2 the first two boxes belong to u25 and u24, so deleting them leaves 43 of 45.
        var boxes = Boxes(p, "CheckBox1");
        Done(await b.Post(p, "Button1", (boxes[0], "on"), (boxes[1], "on")), "删除成功");
        Assert.Equal(0, Count("select count(*) from Fm_login where lo_user in ('u25','u24')"));
        Assert.Equal(43, Count("select count(*) from Fm_login"));

        // Button2 empties the whole table from a freshly loaded list.
        Done(await b.Post(await b.Get("/admin/sys_login.aspx"), "Button2"), "删除成功");
        Assert.Equal(0, Count("select count(*) from Fm_login"));
    }

    [Fact]
    public async Task Notice_is_added_listed_edited_and_deleted_one_by_one_or_checked()
    {
        var b = await site.Admin();
        Db.Exec("delete from Fm_affiche");
        var add = await b.Get("/admin/sys_affiche_add.aspx");
        // The author field is prefilled with the logged-in admin's name.
        Assert.Equal(site.AdminName, add.Field("aff_user"));
        foreach (var t in new[] { "公告甲", "公告乙", "公告丙" })
            Done(await b.Post(add, "ImageButton1.x", ("aff_title", t), ("aff_content", "<p>" + t + "内容</p>")), "添加成功");
        var id = Count("select aff_id from Fm_affiche where aff_title='公告甲'");
        Assert.Equal("<p>公告甲内容</p>", Db.Scalar("select aff_content from Fm_affiche where aff_id=@i", ("@i", id)));

        var list = await b.Get("/admin/sys_affiche_list.aspx");
        Assert.Contains("公告乙", list.Text);
        // Edit$2 targets the third grid row. The postback lands on the edit page for that notice's
        // id.
        var edit = await b.PostBackEvent(list, "GridView1", "Edit$2"); // newest first: 甲 is the third row
        Assert.EndsWith("sys_affiche_edit.aspx?aff_id=" + id, edit.Url);
        Assert.Equal("<p>公告甲内容</p>", edit.Field("aff_content"));
        Done(await b.Post(edit, "ImageButton1.x", ("aff_title", "公告丁"), ("aff_content", "新内容")), "编辑成功");
        Assert.Equal("新内容", Db.Scalar("select aff_content from Fm_affiche where aff_id=@i and aff_title='公告丁'", ("@i", id)));

        list = await b.Get("/admin/sys_affiche_list.aspx");
        // After the rename the same third row is 公告丁 with the same id, so Delete$2 removes it.
        Done(await b.PostBackEvent(list, "GridView1", "Delete$2"), "删除成功");
        Assert.Equal(0, Count("select count(*) from Fm_affiche where aff_id=@i", ("@i", id)));
        list = await b.Get("/admin/sys_affiche_list.aspx");
        var boxes = Boxes(list, "CheckBox2");
        // Ticks every remaining CheckBox2, leaving the table empty after the delete.
        Done(await b.Post(list, "Button1", boxes.Select(n => (n, (string?)"on")).ToArray()), "删除成功");
        Assert.Equal(0, Count("select count(*) from Fm_affiche"));
    }

    /// <summary>Links also carry FormPaging_Rep: 21 links are 2 pages, the second of 1 link.</summary>
    [Fact]
    public async Task Link_is_added_listed_paged_edited_and_deleted()
    {
        var b = await site.Admin();
        Db.Exec("delete from Fm_link");
        // Seeds 20 links, so the one added next makes 21. With 20 per page that is 2 pages, and
        // the added link lands alone on page 2.
        Db.Exec("insert into Fm_link(link_name,link_url,link_px,link_type,link_logo,link_intro) select concat('l',seq),'http://x/',seq,0,'','' from seq_1_to_20");
        Done(await b.Post(await b.Get("/admin/Link_Add.aspx"), "ImageButton1.x", ("TextBox2", "云帆"), ("TextBox3", "http://yf.example/"),
            ("TextBox5", "7"), ("RadioButtonList1", "True"), ("TextBox4", "/logo.gif"), ("TextBox6", "友站")), "添加成功");
        // The "True" radio is stored as link_type 1, and the order field 7 as link_px.
        var id = Count("select link_id from Fm_link where link_name='云帆' and link_px=7 and link_type=1 and link_logo='/logo.gif'");

        var list = await b.Get("/admin/Link_List.aspx");
        Assert.Equal(("21", "2"), (Span(list, "FormPaging_Rep1_RowCount"), Span(list, "FormPaging_Rep1_PageRowCount")));
        Assert.DoesNotContain("云帆", list.Text);
        list = await b.PostBackEvent(list, "FormPaging_Rep1$UnderIndex");
        Assert.Equal("2", Span(list, "FormPaging_Rep1_PeIndex"));
        Assert.Contains("云帆", list.Text);

        var edit = await b.Get("/admin/Link_Update.aspx?lid=" + id);
        Assert.Equal(("True", "友站"), (Checked(edit, "RadioButtonList1"), edit.Field("TextBox6")));
        // Only the name is posted; the other fields keep their loaded values, which the query
        // checks through link_type still being 1.
        Done(await b.Post(edit, "ImageButton1.x", ("TextBox2", "云帆网")), "修改成功");
        Assert.Equal(1, Count("select count(*) from Fm_link where link_id=@i and link_name='云帆网' and link_type=1", ("@i", id)));

        // The delete button is taken from page 2 of the list, the only page that shows this link.
        Done(await b.PostBackEvent(list, Target(list, "LinkButton1", id.ToString())), "删除成功");
        Assert.Equal(20, Count("select count(*) from Fm_link"));
    }

    [Fact]
    public async Task Ads_need_a_category_upload_their_picture_and_go_with_their_category()
    {
        var b = await site.Admin();
        Db.Exec("delete from Fm_ad"); Db.Exec("delete from Fm_adclass");
        // With no category the add page refuses to save and writes no ad.
        var refused = await b.Post(await b.Get("/admin/ad_add.aspx"), "ImageButton1.x", ("txt_letter", "无分类"));
        Assert.Contains("请先添加广告分类!", refused.Alerts);
        Assert.Equal(0, Count("select count(*) from Fm_ad"));

        var cls = await b.Get("/admin/adclass.aspx");
        Done(await b.Post(cls, "ImageButton1.x", ("acname", "横幅"), ("acintro", "顶部")), "添加成功");
        cls = await b.PostBackEvent(await b.Get("/admin/adclass.aspx"), "GVad", "Edit$0");
        Assert.Equal(("横幅", "actype_edit"), (cls.Field("acname"), Checked(cls, "actype")));
        // both radios carry checked; a browser keeps the last one
        Done(await b.Post(cls, "ImageButton1.x", ("acname", "通栏"), ("actype", "actype_edit")), "修改成功");
        // A second category is inserted directly, so the ad can be given a class other than the
        // first one.
        Db.Exec("insert into Fm_adclass(acname,acintro) values('侧栏','右侧')");
        var acid = Count("select acid from Fm_adclass where acname='侧栏'");

        var add = await b.Get("/admin/ad_add.aspx");
        // The upload check goes by file name: a.aspx is refused here, while b.png holding three
        // bytes that are no image is accepted below.
        Assert.Contains("请选择有效的图片格式", (await b.PostFile(add, "btn_save", "FileUpload1", "a.aspx", "<%@ Page %>"u8.ToArray())).Alerts);
        add = await b.PostFile(add, "btn_save", "FileUpload1", "a.gif", "GIF89a"u8.ToArray());
        var pic = add.Field("txt_pic")!;
        // Accepted uploads get a numeric name under /upload/ad/ keeping their extension, and the
        // file exists under the site root.
        Assert.Matches(@"^/upload/ad/\d+\.gif$", pic);
        Assert.True(File.Exists(SiteFixture.Root + pic));
        var js = "<script src=\"http://ads.example/a.js\"></script>";
        Done(await b.Post(add, "ImageButton1.x", ("txt_letter", "广告一"), ("txt_url", "http://ad.example/"), ("txt_js", js), ("Drop_adclass", acid.ToString())), "广告添加成功!");
        var adid = Count("select adid from Fm_ad where acid=@c and adletter='广告一' and adpic=@p and adjs=@j", ("@c", acid), ("@p", pic), ("@j", js));

        var list = await b.Get("/admin/ad.aspx");
        Assert.Contains("广告一", list.Text);
        var view = await b.PostBackEvent(list, "GridView_ad", "Select$0");
        Assert.Equal("http://ad.example/", view.Field("txt_url"));
        // The Select view offers no save button.
        Assert.Empty(view.Names("ImageButton1"));
        var edit = await b.PostBackEvent(list, "GridView_ad", "Edit$0");
        Assert.Equal(acid.ToString(), edit.Field("Drop_adclass"));
        // viewing it while another class is chosen shows its own class alone
        var other = Count("select acid from Fm_adclass where acname='通栏'").ToString();
        // Posting a different class with the Select event still shows the ad's own class.
        Assert.Equal(acid.ToString(), (await b.PostBackEvent(edit, "GridView_ad", "Select$0", ("Drop_adclass", other))).Field("Drop_adclass"));
        Assert.Contains("请选择有效的图片格式", (await b.PostFile(edit, "btn_save", "FileUpload1", "b.ashx", [1, 2, 3])).Alerts);
        edit = await b.PostFile(edit, "btn_save", "FileUpload1", "b.png", [1, 2, 3]);
        Assert.EndsWith(".png", edit.Field("txt_pic"));
        // Saving after the new upload stores the .png path now shown in txt_pic.
        Done(await b.Post(edit, "ImageButton1.x", ("txt_letter", "广告二"), ("txt_js", js + "<!-- b -->")), "编辑完成");
        Assert.Equal(edit.Field("txt_pic"), Db.Scalar("select adpic from Fm_ad where adid=@i and adletter='广告二' and adjs=@j", ("@i", adid), ("@j", js + "<!-- b -->")));

        Done(await b.PostBackEvent(await b.Get("/admin/ad.aspx"), "GridView_ad", "Delete$0"), "删除成功");
        Assert.Equal(0, Count("select count(*) from Fm_ad"));
        Db.Exec("delete from Fm_adclass where acid=@c", ("@c", acid));
        // 通栏 is the first category, renamed from 横幅 and still carrying the intro 顶部.
        acid = Count("select acid from Fm_adclass where acname='通栏' and acintro='顶部'");
        Db.Exec("insert into Fm_ad(acid,adletter,adpic,adjs,adurl) values(@c,'x','','','')", ("@c", acid));
        // Deleting a category that still holds an ad removes that ad too, so both tables end
        // empty.
        Done(await b.PostBackEvent(await b.Get("/admin/adclass.aspx"), "GVad", "Delete$0"), "删除成功");
        Assert.Equal(0, Count("select count(*) from Fm_ad") + Count("select count(*) from Fm_adclass"));
    }

    [Fact]
    public async Task Single_page_is_added_edited_written_through_its_template_and_deleted_with_its_file()
    {
        var b = await site.Admin();
        Done(await b.Post(await b.Get("/admin/single_add.aspx"), "ImageButton1.x", ("stitle", "关于我们"), ("skeywords", "关于"),
            ("sintro", "简介"), ("stemplates", "single.html"), ("spath", "/about_i4.html"), ("FCKeditor1", "<b>旧</b>")), "单页添加成功!");
        var sid = Count("select sid from Fm_singlepage where stitle='关于我们'");

        var edit = await b.Get("/admin/singlepage_edit.aspx?sid=" + sid);
        Assert.Equal(("single.html", "<b>旧</b>"), (edit.Field("stemplates"), edit.Field("FCKeditor1")));
        Done(await b.Post(edit, "ImageButton1.x", ("FCKeditor1", "<b>我们是谁</b>")), "单页修改成功!");

        var list = await b.Get("/admin/singlepage.aspx");
        Assert.Contains("关于我们", list.Text);
        var file = Path.Combine(SiteFixture.Root, "about_i4.html");
        // Writing runs the page through the single.html template to spath under the site root. The
        // checks cover the title, the body and the site name.
        Done(await b.PostBackEvent(list, Target(list, "WriteBtn", sid.ToString())), "单页生成成功!");
        var html = File.ReadAllText(file);
        Assert.Contains("<h1>关于我们</h1>", html);
        Assert.Contains("<div><b>我们是谁</b></div>", html);
        Assert.Contains("测试网站", html);

        // Deleting the page removes both its row and its written file.
        Done(await b.PostBackEvent(list, Target(list, "DeleteBtn", sid.ToString())), "单页删除成功!");
        Assert.False(File.Exists(file));
        Assert.Equal(0, Count("select count(*) from Fm_singlepage where sid=@s", ("@s", sid)));

        // a missing template writes nothing; a path without "/" is written where the delete looks, under /admin/
        Db.Exec("insert into Fm_singlepage(stitle,scontent,stemplates,spath) values('相对','x','none_i4.html','rel_i4.html')");
        sid = Count("select sid from Fm_singlepage where stitle='相对'");
        list = await b.Get("/admin/singlepage.aspx");
        // With a template that does not exist, the write postback stays on the list page.
        Assert.EndsWith("/admin/singlepage.aspx", (await b.PostBackEvent(list, Target(list, "WriteBtn", sid.ToString()))).Url);
        Db.Exec("update Fm_singlepage set stemplates='single.html' where sid=@s", ("@s", sid));
        Done(await b.PostBackEvent(list, Target(list, "WriteBtn", sid.ToString())), "单页生成成功!");
        // A path without a leading "/" is written below the admin folder, where the delete also
        // looks.
        file = Path.Combine(SiteFixture.Root, "admin", "rel_i4.html");
        Assert.True(File.Exists(file));
        Done(await b.PostBackEvent(list, Target(list, "DeleteBtn", sid.ToString())), "单页删除成功!");
        Assert.False(File.Exists(file));
    }
}

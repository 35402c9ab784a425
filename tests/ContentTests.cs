/*
 * Drives the admin back end through a signed-in Browser and checks each effect three ways: in the
 * returned HTML, in database rows, and in folders and files under SiteFixture.Root. AddSection and
 * AddArticle go through the real admin forms and read back the created row, so later steps work
 * with ids the site itself assigned. Each test appends a random six-character tag to its names so
 * rows from other runs in the shared "site" collection don't clash. Tests that change upload
 * settings post the starting values again at the end.
 */
using System.Text.RegularExpressions;
using Xunit;

using static Valmebex.Tests.Check;

namespace Valmebex.Tests;

/// <summary>Issue 6: sections, upload settings, authors and sources, articles, comments, uploads.</summary>
[Collection("site")]
public class ContentTests(SiteFixture site)
{
    // a white 40x30 PNG
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAACgAAAAeCAIAAADRv8uKAAAAJ0lEQVR42u3NMQEAAAwCIPuX1hjbAQVIj0QsFovFYrFYLBaLxX/jAZy5AsPtVyYQAAAAAElFTkSuQmCC");
    /// <summary>
    /// Interpolating the scalar turns a null result into an empty string, so assertions compare
    /// plain strings such as "0" for an empty count.
    /// </summary>
    static string Q(string sql, params (string, object)[] p) => $"{Db.Scalar(sql, p)}";
    /// <summary>
    /// Format "N" gives 32 hex digits with no hyphens, and [..6] keeps the first six.
    /// </summary>
    static string Tag() => Guid.NewGuid().ToString("N")[..6];
    /// <summary>
    /// In a PNG the IHDR width and height are big-endian 32-bit values at offsets 16 and 20. Only
    /// their low two bytes are read, so a width of 160 stored as bytes 0,0,0,160 gives
    /// 0&lt;&lt;8|160 = 160.
    /// </summary>
    static (int, int) PngSize(string file) => File.ReadAllBytes(file) is var b ? (b[18] << 8 | b[19], b[22] << 8 | b[23]) : default;
    /// <summary>
    /// The leading slash is trimmed because Path.Combine returns a rooted second argument
    /// unchanged. Without the trim, "/upload/a.png" would drop Root entirely.
    /// </summary>
    static string Disk(string url) => Path.Combine(SiteFixture.Root, url.TrimStart('/'));

    /// <summary>
    /// Opens the add form, asserts that it preselects the parent and the default index template,
    /// posts it, and then loads the new row by name. The name must be unique because Single()
    /// throws on zero or several matches.
    /// </summary>
    static async Task<(int id, Dictionary<string, object?> row)> AddSection(Browser b, string name, string path, int parent = 0, string attribute = "0")
    {
        // A parent of 0 means a top-level section, so no cl_id query is sent.
        var p = await b.Get("/admin/art_column_add.aspx" + (parent > 0 ? "?cl_id=" + parent : ""));
        Assert.Equal(parent.ToString(), p.Field("Drop_Column"));
        Assert.Equal("default.html", p.Field("txt_temp_index"));
        // Attribute "0" is an ordinary section; the tests pass "1" for a cover and "2" for a link.
        Done(await b.Post(p, "ImageButton1.x", ("cl_name", name), ("cl_path", path), ("Radio_attribute", attribute)), "新栏目添加成功!");
        var row = Db.Rows("select * from Fm_column where cl_name=@n", ("@n", name)).Single();
        // The hidden colid shown before saving must equal the id the row actually received.
        Assert.Equal(p.Field("colid"), row["cl_id"]!.ToString());
        return (Convert.ToInt32(row["cl_id"]), row);
    }

    [Fact]
    public async Task Sections_are_added_under_a_parent_with_a_folder_unless_a_link()
    {
        var b = await site.Admin();
        var t = Tag();
        var (top, row) = await AddSection(b, "顶" + t, "top" + t + "/");
        var (child, crow) = await AddSection(b, "子" + t, "child" + t + "/", top);
        var (link, lrow) = await AddSection(b, "链" + t, "link" + t + "/", top, "2");
        // A top-level code has two digits, and a child's code is its parent's code plus two more
        // digits, for example "03" then "0312".
        Assert.Matches(@"^\d\d$", (string)row["cl_parent"]!);
        Assert.Matches("^" + row["cl_parent"] + @"\d\d$", (string)crow["cl_parent"]!);
        // Folders are created for the normal top and child sections but not for the link section.
        Assert.Equal([true, true, false], new[] { row, crow, lrow }.Select(r => Directory.Exists(Disk((string)r["cl_path"]!))));

        // the parent list is in tree order; the list page shows indent and attribute names
        var add = await b.Get("/admin/art_column_add.aspx");
        // In the parent dropdown the child's option comes straight after its parent's and carries
        // the ├ prefix.
        Assert.Matches("顶" + t + "[^<]*</option>\\s*<option[^>]*>[^<]*├子" + t, add.Html);
        // Only the option for the link section is checked for the red style.
        Assert.Contains("color:red", Regex.Match(add.Html, "<option[^>]*>[^<]*链" + t).Value);
        var list = await b.Get("/admin/art_column_list.aspx");
        Assert.Matches("├链" + t + @"</td>\s*<td><span[^>]*>外部链接", list.Html);

        // the sort order is saved
        int i = list.Document.QuerySelectorAll("span[id*=_Label1_]").Select(e => e.TextContent).ToList().IndexOf(child.ToString());
        Done(await b.Post(list, "ImageButton1.x", (Items(list, "Rep_column", "TextBox1")[i], "7")), "栏目排序修改成功!");
        Assert.Equal("7", Q("select cl_px from Fm_column where cl_id=" + child));

        // with all 98 codes under a parent taken, one more section fails
        int next = int.Parse(Q("select max(cl_id) from Fm_column"));
        // Filler rows take codes 01 to 98 under top's code, using ids above the current maximum,
        // so that one more child can't get a code.
        Db.Exec("insert into Fm_column(cl_id,cl_name,cl_parent) values " + string.Join(",", Enumerable.Range(1, 98).Select(i => $"({next + i},'满{t}','{row["cl_parent"]}{i:00}')")));
        var full = await b.Get("/admin/art_column_add.aspx?cl_id=" + top);
        Done(await b.Post(full, "ImageButton1.x", ("cl_name", "满" + t), ("cl_path", "full" + t + "/")), "新栏目添加失败!");
        // Only the filler rows have ids above next, so this removes exactly them.
        Db.Exec("delete from Fm_column where cl_id>" + next);

        // deleting removes the subsections, the folders and the sections' documents
        Db.Exec("insert into Fm_model_main(colid,title,audit) values(@c,'删随栏目',1)", ("@c", child));
        var doc = Q("select max(docid) from Fm_model_main where colid=" + child);
        Db.Exec($"insert into Fm_model_article(docid,content) values({doc},'x'); insert into Fm_model_htm(docid,path) values({doc},'{doc}.html')");
        list = await b.Get("/admin/art_column_list.aspx");
        // Deleting the top section through its Link_Del postback has to take the child and the
        // link section with it.
        Done(await b.PostBackEvent(list, Target(list, "Link_Del", top.ToString())), "删除成功");
        Assert.Equal("0", Q($"select count(*) from Fm_column where cl_id in ({top},{child},{link})"));
        // The three counts are added together, so any leftover row in any of the tables gives a
        // non-zero result.
        Assert.Equal("0", Q($"select (select count(*) from Fm_model_main where docid={doc}) + (select count(*) from Fm_model_article where docid={doc}) + (select count(*) from Fm_model_htm where docid={doc})"));
        Assert.DoesNotContain("删随栏目", (await b.Get("/admin/model_document.aspx")).Text);
        // Only top and child are checked, because the link section never had a folder.
        Assert.Equal([false, false], new[] { row, crow }.Select(r => Directory.Exists(Disk((string)r["cl_path"]!))));
    }

    [Fact]
    public async Task Section_edit_loads_saves_and_moves_its_folder_and_the_tree_sends_nodes()
    {
        var b = await site.Admin();
        var t = Tag();
        var (id, row) = await AddSection(b, "编" + t, "ed" + t + "/");
        var p = await b.Get("/admin/art_column_edit.aspx?cl_id=" + id);
        // The edit form reloads the saved name, path and attribute, plus the default list
        // template.
        Assert.Equal(("编" + t, (string?)row["cl_path"], "0", "list_{cid}_{page}.html"), (p.Field("cl_name"), p.Field("cl_path"), p.Field("Radio_attribute"), p.Field("txt_list")));
        // The new path swaps only the folder segment of the old path.
        var moved = ((string)row["cl_path"]!).Replace("ed" + t, "mv" + t);
        Done(await b.Post(p, "ImageButton1.x", ("cl_name", "改" + t), ("cl_path", moved), ("cl_keyword", "kw"), ("Radio_tg", "false")), "修改成功");
        var after = Db.Rows("select * from Fm_column where cl_id=" + id).Single();
        Assert.Equal($"改{t}|{moved}|kw|False", string.Join("|", "cl_name cl_path cl_keyword cl_tg".Split(' ').Select(k => after[k])));
        // Saving a new path moves the folder: the new one exists and the old one is gone.
        Assert.Equal((true, false), (Directory.Exists(Disk(moved)), Directory.Exists(Disk((string)row["cl_path"]!))));
        // saving again with the same path keeps the folder
        Done(await b.Post(await b.Get("/admin/art_column_edit.aspx?cl_id=" + id), "ImageButton1.x"), "修改成功");
        Assert.True(Directory.Exists(Disk(moved)));

        // the tree: the radio choice decides where a node goes
        var tree = await b.Get("/admin/art_column_tree.aspx");
        // The postback argument beginning with "sel" is pulled out of the javascript href on the
        // section's link in the tree.
        var arg = Regex.Match(tree.Document.QuerySelectorAll("a").First(a => a.TextContent == "改" + t).GetAttribute("href")!, "'(sel[^']*)'").Groups[1].Value;
        // RadioSelect 1 leads to the edit page, 3 to the add-article page, and 2 deletes the
        // section.
        Assert.Contains("/admin/art_column_edit.aspx?cl_id=" + id, (await b.PostBackEvent(tree, "ColumnTree", arg, ("RadioSelect", "1"))).Url);
        Assert.Contains("/admin/model_article_add.aspx?cl_id=" + id, (await b.PostBackEvent(tree, "ColumnTree", arg, ("RadioSelect", "3"))).Url);
        Done(await b.PostBackEvent(tree, "ColumnTree", arg, ("RadioSelect", "2")), "删除成功");
        Assert.Equal("0", Q("select count(*) from Fm_column where cl_id=" + id));
    }

    /// <summary>
    /// Returns the value of the checked radio in the named group, or null when none is checked.
    /// </summary>
    static string? Checked(WebPage p, string name) =>
        p.Document.QuerySelectorAll("input[type=radio][checked]").FirstOrDefault(e => e.GetAttribute("name") == name)?.GetAttribute("value");

    /// <summary>
    /// Loads a fresh art_set form and posts it with the given fields, expecting the settings-saved
    /// message.
    /// </summary>
    static async Task ArtSet(Browser b, params (string, string?)[] fields) =>
        Done(await b.Post(await b.Get("/admin/art_set.aspx"), "ImageButton1.x", fields), "附件上传设置成功!");

    [Fact]
    public async Task Upload_settings_load_and_save_art_config()
    {
        var b = await site.Admin();
        string[] names = ["txt_size", "tr_fs", "wz_tp", "RadioWz", "txtcolor", "txt_width"];
        // Radio groups are read through Checked, and any name without a checked radio falls back
        // to Field.
        string Values(WebPage p) => string.Join("|", names.Select(n => Checked(p, n) ?? p.Field(n)));
        (string, string?)[] Set(string values) => names.Zip(values.Split('|'), (n, v) => (n, (string?)v)).ToArray();
        var p = await b.Get("/admin/art_set.aspx");
        // These are the default values the page is expected to show.
        Assert.Equal(("upload", "500|false|文字|9|Red|160"), (p.Field("txt_path"), Values(p)));
        Assert.Contains("<option value=\"Blue\">Blue</option>", p.Html);
        await ArtSet(b, Set("300|true|图片|1|Blue|90"));
        // The size field is written to config/art_config.xml under the key up_size.
        Assert.Contains("name=\"up_size\" value=\"300\"", File.ReadAllText(Path.Combine(SiteFixture.Root, "config/art_config.xml")));
        Assert.Equal("300|true|图片|1|Blue|90", Values(await b.Get("/admin/art_set.aspx")));
        // Posts the starting values again, so the upload tests below begin from the same settings.
        await ArtSet(b, Set("500|false|文字|9|Red|160"));
    }

    [Fact]
    public async Task Authors_and_sources_show_boxes_save_the_filled_ones_and_delete_the_selected()
    {
        var b = await site.Admin();
        var t = Tag();
        // Button2 with 3 and then Button5 with 1 ask for three author boxes and one source box, as
        // the counts below confirm.
        var p = await b.Post(await b.Get("/admin/art_so_au_edit.aspx"), "Button2", ("TextBox1", "3"));
        p = await b.Post(p, "Button5", ("TextBox2", "1"));
        var authors = Items(p, "Repeater1", "txt_auname");
        Assert.Equal(3, authors.Count);
        // The second author box is left empty, and the count of 2 shows that it was skipped. The
        // apostrophe in the third name tests quoting on the way to the database.
        Done(await b.Post(p, "ImageButton1.x", (authors[0], "作" + t), (authors[2], "O'作" + t), (Items(p, "Repeater2", "txt_soname").Single(), "源" + t)), "新纪录保存成功!");
        var au = Q("select au_id from Fm_author where au_name=@n", ("@n", "O'作" + t));
        var so = Q("select so_id from Fm_source where so_name=@n", ("@n", "源" + t));
        Assert.Equal("2", Q("select count(*) from Fm_author where au_name like @n", ("@n", "%作" + t)));

        p = await b.Get("/admin/art_so_au_edit.aspx");
        // Both delete posts reuse the same loaded page p.
        Done(await b.Post(p, "Button1", ("List_author", au)), "作者信息删除成功!");
        Done(await b.Post(p, "Button3", ("List_source", so)), "来源信息删除成功!");
        // "1,0" means one tagged author remains and the deleted source is gone.
        Assert.Equal("1,0", Q($"select concat((select count(*) from Fm_author where au_name like '%作{t}'),',',(select count(*) from Fm_source where so_id={so}))"));
    }

    /// <summary>
    /// Posts the add form with the section preselected. The html flag decides whether a static file
    /// is written. The docid is looked up by title, so titles must be unique.
    /// </summary>
    static async Task<int> AddArticle(Browser b, string title, int section, bool html = false)
    {
        var p = await b.Get("/admin/model_article_add.aspx?cl_id=" + section);
        Assert.Equal(section.ToString(), p.Field("Drop_column"));
        Done(await b.Post(p, "bt_save.x", ("doctitle", title), ("FCKeditor1", "<p>正文" + title + "</p>"), ("author", "作者"), ("source", "来源"),
            ("keywords", "关键"), ("intro", "摘要"), ("head", "on"), ("html", html ? "1" : "0")), "新文章发布成功!");
        return int.Parse(Q("select docid from Fm_model_main where title=@t", ("@t", title)));
    }

    /// <summary>
    /// Joins the section's cl_path with the document's htm path, for example "wen&lt;tag&gt;/" plus
    /// "&lt;docid&gt;.html", and maps the result under Root.
    /// </summary>
    static string StaticFile(int docid) => Disk(Q("select concat(cl_path, path) from Fm_model_view join Fm_model_htm using(docid) where docid=" + docid));

    [Fact]
    public async Task Articles_are_added_and_edited_and_static_ones_are_written()
    {
        var b = await site.Admin();
        var t = Tag();
        var (col, _) = await AddSection(b, "文" + t, "wen" + t + "/");
        int dyn = await AddArticle(b, "动" + t, col);
        var row = Db.Rows("select * from Fm_model_article_view where docid=" + dyn).Single();
        // head sent as "on" is stored as True, html "0" as False, and the author is the signed-in
        // admin.
        Assert.Equal($"<p>正文动{t}</p>|作者|来源|True|False|{site.AdminName}", string.Join("|", "content author source head html username".Split(' ').Select(k => row[k])));
        // A dynamic article gets no htm row.
        Assert.Equal("0", Q("select count(*) from Fm_model_htm where docid=" + dyn));

        int st = await AddArticle(b, "静" + t, col, true);
        Assert.Contains("静" + t, File.ReadAllText(StaticFile(st)));

        var p = await b.Get("/admin/model_article_edit.aspx?docid=" + dyn);
        Assert.Equal(("动" + t, "作者", "<p>正文动" + t + "</p>", col.ToString(), "0"), (p.Field("doctitle"), p.Field("author"), p.Field("FCKeditor1"), p.Field("Drop_column"), Checked(p, "html")));
        // Sending head as null unticks it. Switching html to "1" makes the edited article static,
        // and click is set directly to 5.
        Done(await b.Post(p, "bt_save.x", ("doctitle", "改" + t), ("FCKeditor1", "新正文"), ("html", "1"), ("head", null), ("click", "5")), "文章信息修改成功!");
        row = Db.Rows("select * from Fm_model_article_view where docid=" + dyn).Single();
        Assert.Equal($"改{t}|新正文|False|5", string.Join("|", "title content head click".Split(' ').Select(k => row[k])));
        // The static file now exists and contains the edited body.
        Assert.Contains("新正文", File.ReadAllText(StaticFile(dyn)));
    }

    /// <summary>
    /// Lists the names of the row checkboxes in Repeater1.
    /// </summary>
    static List<string> Boxes(WebPage p) => Items(p, "Repeater1", "Check_Select");
    /// <summary>
    /// Finds the row whose hidden Fielddocid equals docid by swapping the control-name suffix, then
    /// returns that row's checkbox as ticked.
    /// </summary>
    static (string, string?) Box(WebPage p, int docid) =>
        (Boxes(p).Single(n => p.Field(n.Replace("Check_Select", "Fielddocid")) == docid.ToString()), "on");

    [Fact]
    public async Task Document_list_filters_audits_moves_writes_sets_attributes_and_deletes()
    {
        var b = await site.Admin();
        var t = Tag();
        var (col, _) = await AddSection(b, "列" + t, "lie" + t + "/");
        var (other, _) = await AddSection(b, "另" + t, "ling" + t + "/");
        var (cover, _) = await AddSection(b, "封" + t, "feng" + t + "/", 0, "1");
        // a and d are dynamic, and c is static.
        int a = await AddArticle(b, "甲" + t, col), c = await AddArticle(b, "乙" + t, col, true), d = await AddArticle(b, "丙" + t, other);
        // a is made unaudited and given a fixed past date, so the audit filter and the date filter
        // below each match only a.
        Db.Exec($"update Fm_model_main set audit=0, writertime='2001-02-03' where docid={a}");

        var list = "/admin/model_document.aspx?kw=" + Uri.EscapeDataString(t);
        var p = await b.Get(list);
        // Newest first: d, then c, then a.
        Assert.Matches("丙" + t + "[\\s\\S]*乙" + t + "[\\s\\S]*甲" + t, p.Html);
        Assert.Contains($"/article.aspx?docid={a}", p.Html);
        var f = await b.Get("/admin/model_document.aspx?cid=" + other);
        // The cid filter keeps only d, the single document in other.
        Assert.Equal((1, d.ToString()), (Boxes(f).Count, f.Field("Repeater1$ctl00$Fielddocid")));
        // Choosing the dropdown option redirects to the list filtered by where=audit=0.
        f = await b.PostBackEvent(p, "Drop_attribute", "", ("Drop_attribute", "audit=0"));
        Assert.Equal(("/admin/model_document.aspx?where=audit=0", true, false), (f.Url, f.Html.Contains("甲" + t), f.Html.Contains("乙" + t)));
        f = await b.Get("/admin/model_document.aspx?btime=2001-01-01&etime=2001-12-31");
        Assert.Equal((1, a.ToString()), (Boxes(f).Count, f.Field("Repeater1$ctl00$Fielddocid")));

        Done(await b.Post(p, "bt_audit", Box(p, a)), "所选文档审核成功!");
        Assert.Equal("True", Q("select audit from Fm_model_main where docid=" + a));

        // Moving a document into a cover section is refused with an alert.
        var refused = await b.Post(p, "Bt_ColUp", Box(p, a), ("Drop_Col", cover.ToString()));
        Assert.Contains("封面栏目或者外部链接栏目不允许移动!", refused.Alerts);
        Done(await b.Post(p, "Bt_ColUp", Box(p, a), ("Drop_Col", other.ToString())), "已成功移动");
        // Ordered by docid, a is now in other while c stays in col.
        Assert.Equal($"{other},{col}", Q($"select group_concat(colid order by docid) from Fm_model_main where docid in ({a},{c})"));

        Done(await b.Post(p, "Button4", Box(p, d)), "所选文章静态生成成功!");
        Assert.True(File.Exists(StaticFile(d)));

        var attr = await b.Post(p, "Button5", Box(p, a), Box(p, c));
        // The ids follow the list's order, c before a, not the order the boxes were passed in, and
        // the list ends with a comma.
        Assert.EndsWith($"/admin/model_document_attribute.aspx?items={c},{a},", attr.Url);
        Assert.Equal(2, attr.Document.QuerySelectorAll("input[type=checkbox][checked]").Length);
        // Row ctl00 is c and ctl01 is a. Unticking the first attribute clears c's head, and
        // ticking 推荐 sets a's commend.
        Done(await b.Post(attr, "ImageButton1.x", ("Repeater1$ctl00$CheckBoxList_Att$0", null), ("Repeater1$ctl01$CheckBoxList_Att$3", "推荐")), "所选文章属性保存成功!");
        Assert.Equal("0,1", Q($"select concat((select head from Fm_model_main where docid={c}),',',(select commend from Fm_model_main where docid={a}))"));

        // The path is read before deleting, because the lookup needs the htm row that delete
        // removes.
        var file = StaticFile(c);
        p = await b.Get(list);
        Done(await b.Post(p, "delete", Box(p, c), Box(p, a)), "该文档信息删除成功!");
        Assert.False(File.Exists(file));
        // The two counts are concatenated, so "00" means both tables are empty for a and c.
        Assert.Equal("00", Q($"select count(*) from Fm_model_main where docid in ({a},{c})") + Q($"select count(*) from Fm_model_article where docid in ({a},{c})"));
        p = await b.Get(list);
        // A single document is deleted through its del link postback.
        Done(await b.PostBackEvent(p, Target(p, "del", d.ToString())), "该文档信息删除成功!");
        Assert.Equal("0", Q("select count(*) from Fm_model_main where docid=" + d));
    }

    [Fact]
    public async Task Comments_are_listed_and_deleted_checked_or_by_document()
    {
        var b = await site.Admin();
        var t = Tag();
        var (col, _) = await AddSection(b, "评" + t, "ping" + t + "/");
        int doc = await AddArticle(b, "评文" + t, col);
        for (int i = 1; i <= 3; i++)
            Db.Exec("insert into Fm_comment(username,content,docid,ip,lou) values('u',@c,@d,'1.2.3.4',@i)", ("@c", "评论" + i + t), ("@d", doc), ("@i", i));
        var p = await b.Get("/admin/comment.aspx");
        // Comments are listed newest first.
        Assert.Matches("评论3" + t + "[\\s\\S]*评论2" + t + "[\\s\\S]*评论1" + t, p.Html);
        var first = Q("select comid from Fm_comment where content=@c", ("@c", "评论3" + t));
        // Each checkbox sits inside a span whose title is the comment's comid.
        Done(await b.Post(p, "Button1", (p.Document.QuerySelector($"span[title='{first}'] input")!.GetAttribute("name")!, "on")), "所选评论删除成功!");
        // Deleting floor 3 leaves floors 1 and 2.
        Assert.Equal("1,2", Q($"select group_concat(lou order by lou) from Fm_comment where docid={doc}"));
        // Button2 deletes every comment of the document given in txtdocid.
        Done(await b.Post(await b.Get("/admin/comment.aspx"), "Button2", ("txtdocid", doc.ToString())), "该文章下所有评论删除成功!");
        Assert.Equal("0", Q("select count(*) from Fm_comment where docid=" + doc));
    }

    [Fact]
    public async Task Image_upload_checks_type_and_size_saves_by_date_and_watermarks_when_on()
    {
        var b = await site.Admin();
        var p = await b.Get("/admin/Image_upload.aspx");
        // The type check goes by file name: a .txt name or a name without an extension is refused
        // even though the bytes are a valid PNG.
        Assert.Contains("请选择有效的图片格式", (await b.PostFile(p, "upload", "imgupload", "a.txt", Png)).Alerts);
        Assert.Contains("请选择有效的图片格式", (await b.PostFile(p, "upload", "imgupload", "photo", Png)).Alerts);
        // 600 KB of zero bytes exceeds the 500 KB limit set in the defaults.
        Assert.Contains("请选择小于 500KB 的图片", (await b.PostFile(p, "upload", "imgupload", "big.png", new byte[600 * 1024])).Alerts);
        var url = (await b.PostFile(p, "upload", "imgupload", "a.png", Png)).Field("imgpath")!;
        // Files are saved under a year/month/day folder of today's date.
        Assert.StartsWith($"/upload/images/{DateTime.Now:yyyy/MM/dd}/", url);
        // With the watermark off, the saved bytes equal the upload.
        Assert.Equal(Png, File.ReadAllBytes(Disk(url)));
        foreach (var kind in new[] { "文字", "图片" })
        {
            // Both the text and the image watermark are switched on in turn, and each has to
            // change the saved bytes.
            await ArtSet(b, ("tr_fs", "true"), ("wz_tp", kind));
            url = (await b.PostFile(p, "upload", "imgupload", "b.png", Png)).Field("imgpath")!;
            Assert.NotEqual(Png, File.ReadAllBytes(Disk(url)));
        }
        // Switches the watermark off again and restores the text mode.
        await ArtSet(b, ("tr_fs", "false"), ("wz_tp", "文字"));
    }

    [Fact]
    public async Task Thumbnails_take_the_chosen_size_and_the_picker_browses_upload_only()
    {
        var b = await site.Admin();
        var p = await b.Get("/admin/tupian_upload.aspx");
        // Posts the PNG, reads the thumbnail url from Hidden1, checks that no copy without the
        // thumb_ prefix was kept, and returns the thumbnail's PNG size.
        async Task<(int, int)> Size(params (string, string?)[] f)
        {
            var url = (await b.PostFile(p, "Button1", "FileUpload1", "t.png", Png, f)).Field("Hidden1")!;
            Assert.False(File.Exists(Disk(url.Replace("thumb_", ""))));
            return PngSize(Disk(url));
        }
        // With no size option the thumbnail comes out 120x120.
        Assert.Equal((120, 120), await Size());
        Assert.Contains("请选择有效的图片格式", (await b.PostFile(p, "Button1", "FileUpload1", "t", Png)).Alerts);
        // "set" gives 160x120, while "custom" uses the width and height posted with it.
        Assert.Equal((160, 120), await Size(("size", "set")));
        Assert.Equal((20, 10), await Size(("size", "custom"), ("txt_width", "20"), ("txt_height", "10")));
        // "cause" keeps the source image's own 40x30.
        Assert.Equal((40, 30), await Size(("size", "cause")));

        var dir = $"upload/images/{DateTime.Now:yyyy/MM/dd}";
        var s = await b.Get("/admin/tupian_select.aspx?temp=" + Uri.EscapeDataString(dir));
        // Single quotes are turned into &#39; so the match works however the page quotes the ok()
        // argument.
        Assert.Contains($"ok(&#39;/{dir}/thumb_t.png&#39;)", s.Html.Replace("'", "&#39;"));
        // A path that climbs with ../.. is shown as the upload root.
        s = await b.Get("/admin/tupian_select.aspx?temp=../..");
        Assert.Equal("upload", s.Document.GetElementById("Label1")!.TextContent);
        // Subfolders are linked with the path url-encoded.
        Assert.Contains("tupian_select.aspx?temp=upload%2fimages", s.Html);
    }
}

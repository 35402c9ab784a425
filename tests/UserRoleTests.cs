/*
 * Drives the admin user and role pages of a running site through a simulated browser, then checks
 * both the returned pages and the database rows behind them. Helpers seed roles straight into the
 * database or add users through the real add form. Other helpers locate grid rows, checkbox names
 * and labels in a page so that later posts can act on them. Each test signs in as admin, acts
 * through forms and postback events, then reads tables such as Fm_user, Fm_role and Fm_power to
 * confirm the effect.
 */
using Xunit;

using static Valmebex.Tests.Check;

namespace Valmebex.Tests;

/// <summary>
/// Membership in the "site" collection makes xUnit share one SiteFixture with the other classes in
/// it and run them one after another rather than in parallel.
/// </summary>
[Collection("site")]
public class UserRoleTests(SiteFixture site)
{
    const string U = "/admin/user/";
    /// <summary>
    /// Serves both id lookups and count(*) checks by converting the first column of the query
    /// result to int.
    /// </summary>
    static int Id(string sql, params (string, object)[] p) => Convert.ToInt32(Db.Scalar(sql, p));

    /// <summary>
    /// Inserts the role directly, without going through the role page, so a test can own a role in
    /// a chosen group.
    /// </summary>
    static int NewRole(string name, int gid)
    {
        Db.Exec("insert into Fm_role(r_name,g_id) values(@n,@g)", ("@n", name), ("@g", gid));
        // The insert hands back no id, so it is read back by name; if the name occurs more than
        // once, the highest r_id is taken.
        return Id("select max(r_id) from Fm_role where r_name=@n", ("@n", name));
    }

    /// <summary>
    /// Adds the user through the real form so that password hashing and role linking happen as the
    /// site does them; the GET supplies the form state that the post replays.
    /// </summary>
    static async Task<int> AddUser(Browser b, string name, string pass, int rid)
    {
        var page = await b.Get(U + "sys_user_add.aspx");
        var done = await b.Post(page, "ImageButton1.x", ("txt_name", name), ("txt_pass", pass),
            ("txt_nichen", name + "昵称"), ("txt_email", name + "@x.cn"), ("drop_role", rid.ToString()));
        Assert.Contains("新会员添加成功!", done.Text);
        // Assumes user names are unique, as the add form's name check enforces.
        return Id("select u_id from Fm_user where u_name=@n", ("@n", name));
    }

    /// <summary>Index of the grid row that has a cell with exactly this text.</summary>
    static string Row(WebPage p, string cell)
    {
        // Header rows hold only th cells, so keeping rows that have a td makes each index equal
        // the GridView row number used in "Edit$n" and "Delete$n".
        var rows = p.Document.QuerySelectorAll("#GridView1 tr").Where(r => r.QuerySelector("td") != null).ToList();
        // The match is exact after trimming, so "ur_list_a" does not match "ur_list_ab".
        int i = rows.FindIndex(r => r.QuerySelectorAll("td").Any(td => td.TextContent.Trim() == cell));
        Assert.True(i >= 0, cell + " not listed");
        return i.ToString();
    }

    /// <summary>
    /// The label text is the menu name the checkbox stands for, which lets the tests build expected
    /// menus from the database.
    /// </summary>
    static string Label(WebPage p, string id) => p.Document.QuerySelector($"label[for='{id}']")!.TextContent.Trim();
    static bool Has(WebPage p, string cell) => p.Document.QuerySelectorAll("#GridView1 td").Any(td => td.TextContent.Trim() == cell);
    /// <summary>A ticked list item as a browser posts it: its name with its value.</summary>
    static (string, string?) Tick(WebPage p, string id) => (p.Document.GetElementById(id)!.GetAttribute("name")!, p.Document.GetElementById(id)!.GetAttribute("value"));
    /// <summary>
    /// Reads the checked attribute of the served HTML, so it reflects saved state only after the
    /// page is fetched again.
    /// </summary>
    static bool Checked(WebPage p, string id) => p.Document.GetElementById(id)!.HasAttribute("checked");
    /// <summary>
    /// Compares results as sets, so row order and duplicates do not matter.
    /// </summary>
    static HashSet<string> Names(string sql, params (string, object)[] p) => Db.Rows(sql, p).Select(r => (string)r.Values.First()!).ToHashSet();
    /// <summary>
    /// A rendered menu is taken to be the text of its h4 headings and links.
    /// </summary>
    static HashSet<string> Menu(WebPage p) => p.Document.QuerySelectorAll("h4, a").Select(e => e.TextContent.Trim()).ToHashSet();

    [Fact]
    public async Task Add_user_checks_the_name_and_stores_md5_password_with_the_role()
    {
        var b = await site.Admin();
        // A raw post carrying only "value" gets the name-check answer the page script asks for:
        // "false" for a taken name, "true" for a free one.
        Assert.Equal("false", (await b.PostRaw(U + "sys_user_add.aspx", ("value", site.AdminName))).Html.Trim());
        Assert.Equal("true", (await b.PostRaw(U + "sys_user_add.aspx", ("value", "nobody_here"))).Html.Trim());
        var page = await b.Get(U + "sys_user_add.aspx");
        var form = new PageScript(b, page);
        // Wrapping the onclick in a function lets its return value be read: false stops the
        // submit.
        var save = "(function () { " + page.Document.GetElementById("ImageButton1")!.GetAttribute("onclick") + " })()";
        await form.Run($"checkName({{ value: '{site.AdminName}' }})");
        // Once the check finds a taken name, the page shows the taken-name message and the save
        // handler refuses.
        Assert.Equal(("该用户名已存在", (object?)false), (form.Text("namecheck"), await form.Run(save)));
        await form.Run("checkName({ value: 'nobody_here' })");
        Assert.Equal(true, await form.Run(save));
        var id = await AddUser(b, "ur_add", "pw1", 2);
        Assert.Equal(Md5("pw1"), (string)Db.Scalar("select u_pass from Fm_user where u_id=@u", ("@u", id))!, ignoreCase: true);
        Assert.Equal(2, Id("select r_id from Fm_urcenter where u_id=@u", ("@u", id)));
    }

    [Fact]
    public async Task Edit_user_saves_profile_and_role_and_changes_password_only_with_the_right_old_one()
    {
        var b = await site.Admin();
        var id = await AddUser(b, "ur_edit", "old", 2);
        var page = await b.Get(U + "sys_user_edit.aspx?u_id=" + id);
        Assert.Contains("ur_edit", page.Text);
        // Any new password needs the old one; a missing old password and a wrong one give
        // different alerts.
        Assert.Contains("请输入原密码!", (await b.Post(page, "ImageButton1.x", ("txt_newpass", "new"))).Alerts);
        Assert.Contains("请输入正确的原密码!", (await b.Post(page, "ImageButton1.x", ("txt_pass", "bad"), ("txt_newpass", "new"))).Alerts);
        // a blank new password keeps the old one
        Assert.Contains("该会员记录修改成功!", (await b.Post(page, "ImageButton1.x", ("txt_newpass", "   "))).Text);
        Assert.Equal(Md5("old"), (string)Db.Scalar("select u_pass from Fm_user where u_id=@u", ("@u", id))!, ignoreCase: true);

        var done = await b.Post(page, "ImageButton1.x", ("txt_pass", "old"), ("txt_newpass", "new"),
            ("txt_nichen", "新昵称"), ("txt_email", "new@x.cn"), ("drop_role", "1"));
        Assert.Contains("该会员记录修改成功!", done.Text);
        // The view joins each user to its role, so one row carries the profile, the hash and r_id.
        var row = Db.Rows("select u_pass, u_nc, u_mail, r_id from Fm_user_view where u_id=@u", ("@u", id)).Single();
        Assert.Equal(Md5("new"), (string)row["u_pass"]!, ignoreCase: true);
        Assert.Equal(("新昵称", "new@x.cn", 1), ((string)row["u_nc"]!, (string)row["u_mail"]!, Convert.ToInt32(row["r_id"])));
        // Signing in with the new password reaches the admin main page, which proves the stored
        // hash is used at login.
        Assert.EndsWith("/admin/Main.htm", (await site.NewBrowser().SignIn("ur_edit", "new")).Url);
    }

    [Fact]
    public async Task User_list_searches_filters_edits_and_deletes_one_or_the_checked()
    {
        var b = await site.Admin();
        var rid = NewRole("列表角色", 2);
        var a = await AddUser(b, "ur_list_a", "p", rid);
        await AddUser(b, "ur_list_b", "p", rid);
        var list = await b.Get(U + "sys_user_list.aspx");
        // The name of group 1 is read, not hard-coded, so a search by group can be expected to
        // match the admin.
        var group1 = (string)Db.Scalar("select g_name from Fm_group where g_id=1")!;

        void Shows(WebPage p, bool admin, bool ua, bool ub) => Assert.Equal((admin, ua, ub), (Has(p, site.AdminName), Has(p, "ur_list_a"), Has(p, "ur_list_b")));
        // DropDownList1 chooses the search field: 1 searches by user name, 2 by role name ("列表"
        // matches "列表角色"), 3 by group name.
        Shows(await b.Post(list, "Button2", ("DropDownList1", "1"), ("TextBox1", "ur_list_a")), false, true, false);
        Shows(await b.Post(list, "Button2", ("DropDownList1", "2"), ("TextBox1", "列表")), false, true, true);
        Shows(await b.Post(list, "Button2", ("DropDownList1", "3"), ("TextBox1", group1)), true, false, false);
        // Filtering on group 1 hides both new users, because their role is in group 2.
        Shows(await b.PostBackEvent(list, "DropDownList3", "", ("DropDownList3", "1")), true, false, false);
        var byRole = await b.PostBackEvent(list, "DropDownList2", "", ("DropDownList2", rid.ToString()));
        Shows(byRole, false, true, true);
        // Button3 clears the filters and returns to the plain list page.
        Assert.EndsWith("/sys_user_list.aspx", (await b.Post(byRole, "Button3")).Url);

        // Row numbers come from the filtered page, because the postback replays that page's state.
        var edit = await b.PostBackEvent(byRole, "GridView1", "Edit$" + Row(byRole, "ur_list_a"));
        Assert.EndsWith("sys_user_edit.aspx?u_id=" + a, edit.Url);
        Assert.Contains("该会员记录删除成功!", (await b.PostBackEvent(byRole, "GridView1", "Delete$" + Row(byRole, "ur_list_a"))).Text);
        Assert.Equal(0, Id("select count(*) from Fm_user where u_name='ur_list_a'"));

        // Fetching the list again picks up the grid without the deleted user before the next index
        // is taken.
        byRole = await b.Get(byRole.Url);
        // The grid's checkbox names follow row order, so the row index picks the box for
        // "ur_list_b".
        var box = byRole.Names("GridView1$")[int.Parse(Row(byRole, "ur_list_b"))];
        Assert.Contains("所选会员记录删除成功!", (await b.Post(byRole, "Button1", (box, "on"))).Text);
        Assert.Equal(0, Id("select count(*) from Fm_user where u_name='ur_list_b'"));
    }

    [Fact]
    public async Task Roles_are_added_edited_and_deleted_but_role_1_is_refused()
    {
        var b = await site.Admin();
        var page = await b.Get(U + "sys_user_role.aspx");
        Assert.Contains("新角色信息添加成功!", (await b.Post(page, "ImageButton1.x", ("txt_rname", "临时角色"), ("DropDownList1", "2"))).Text);
        var rid = Id("select r_id from Fm_role where r_name='临时角色' and g_id=2");

        page = await b.Get(U + "sys_user_role.aspx");
        // The grid row is found by its r_id cell.
        var edit = await b.PostBackEvent(page, "GridView1", "Edit$" + Row(page, rid.ToString()));
        Assert.Equal("临时角色", edit.Field("txt_rname"));
        // the page ticks 修改 without unticking 添加; a browser posts the later of the two
        Assert.Contains("该角色组信息修改成功!", (await b.Post(edit, "ImageButton1.x", ("act", "Radio2"), ("txt_rname", "改名角色"), ("DropDownList1", "1"))).Text);
        Assert.Equal(1, Id("select g_id from Fm_role where r_id=@r and r_name='改名角色'", ("@r", rid)));

        // Both postbacks reuse the earlier page, whose grid still lists role 1.
        Assert.Contains("系统默认角色不允许修改", (await b.PostBackEvent(page, "GridView1", "Edit$" + Row(page, "1"))).Alerts);
        Assert.Contains("系统默认角色不允许删除", (await b.PostBackEvent(page, "GridView1", "Delete$" + Row(page, "1"))).Alerts);
        Assert.Equal(1, Id("select count(*) from Fm_role where r_id=1"));

        Assert.Contains("该角色信息删除成功!", (await b.PostBackEvent(page, "GridView1", "Delete$" + Row(page, rid.ToString()))).Text);
        Assert.Equal(0, Id("select count(*) from Fm_role where r_id=@r", ("@r", rid)));
    }

    [Fact]
    public async Task Admin_role_powers_set_from_role_set_replace_the_old_and_make_the_left_menu_but_role_1_is_refused()
    {
        var b = await site.Admin();
        var rid = NewRole("编辑角色", 1);
        await AddUser(b, "ur_editor", "p", rid);
        var set = await b.Get(U + "sys_role_set.aspx");
        // The chosen role is in group 1, so LinkButton1 leads to the admin-power page.
        var page = await b.PostBackEvent(set, "LinkButton1", "", ("Drop_role", rid.ToString()));
        Assert.EndsWith("sys_role_admin.aspx?r_id=" + rid, page.Url);

        await b.Post(page, "ImageButton1.x", Tick(page, "List_sys_0"), Tick(page, "List_user_1"));
        page = await b.Get(page.Url);
        // Ticking one item under a group also ticks that group's box, which is why Check_user is
        // true and Check_art is false.
        Assert.Equal((true, true, false, true), (Checked(page, "List_sys_0"), Checked(page, "Check_user"), Checked(page, "Check_art"), Checked(page, "List_user_1")));
        // List_sys$0 is posted with no value while List_art_0 is ticked; the check below shows the
        // new set replaces the old one.
        var saved = await b.Post(page, "ImageButton1.x", ("List_sys$0", null), Tick(page, "List_art_0"));
        Assert.Contains("该角色权限信息修改成功!", saved.Text);

        // The expected set is the two ticked menus plus their parent menus; a count of 4 shows the
        // two have different parents.
        var expected = Names("select m_name from Fm_menu where m_name in (@a,@b) or m_id in (select m_parent from Fm_menu where m_name in (@a,@b))",
            ("@a", Label(page, "List_user_1")), ("@b", Label(page, "List_art_0")));
        Assert.Equal(4, expected.Count);
        Assert.Equal(expected, Names("select m_name from Fm_menu m join Fm_power p on p.m_id=m.m_id where p.r_id=@r", ("@r", rid)));
        var editor = site.NewBrowser();
        await editor.SignIn("ur_editor", "p");
        Assert.Equal(expected, Menu(await editor.Get("/admin/left.aspx")));

        // The power count of role 1 is taken before the refused save, so the check after it proves
        // nothing changed.
        var powers = Id("select count(*) from Fm_power where r_id=1");
        var founder = await b.Get(U + "sys_role_admin.aspx?r_id=1");
        Assert.True(Checked(founder, "Check_sys"));
        Assert.Contains("系统默认角色不允许修改", (await b.Post(founder, "ImageButton1.x", ("List_sys$0", null))).Alerts);
        Assert.Equal(powers, Id("select count(*) from Fm_power where r_id=1"));
    }

    [Fact]
    public async Task Member_role_powers_set_from_role_set_make_the_member_left_menu()
    {
        var b = await site.Admin();
        var rid = NewRole("投稿会员", 2);
        await AddUser(b, "ur_member", "p", rid);
        var set = await b.Get(U + "sys_role_set.aspx");
        // Selecting the second group option (value 2) reloads Drop_role with member-group roles.
        set = await b.PostBackEvent(set, "Radio_group$1", "", ("Radio_group", "2"));
        Assert.Contains(set.Document.QuerySelectorAll("#Drop_role option"), o => o.GetAttribute("value") == rid.ToString());
        var page = await b.PostBackEvent(set, "LinkButton1", "", ("Drop_role", rid.ToString()));
        Assert.EndsWith("sys_role_member.aspx?r_id=" + rid, page.Url);

        Assert.Contains("该角色权限信息修改成功!", (await b.Post(page, "ImageButton1.x", Tick(page, "List_info_0"))).Text);
        page = await b.Get(page.Url);
        // Ticking List_info_0 ticks the Check_info group box but not Check_private.
        Assert.Equal((false, true, true), (Checked(page, "Check_private"), Checked(page, "Check_info"), Checked(page, "List_info_0")));
        // Expected rows are the menu with mid 2 plus the ticked item found by its label.
        var expected = Names("select mname from Fm_member_menu where mid=2 or mname=@a", ("@a", Label(page, "List_info_0")));
        Assert.Equal(expected, Names("select mname from Fm_member_menu m join Fm_member_power p on p.mid=m.mid where p.rid=@r", ("@r", rid)));

        var member = site.NewBrowser();
        var login = await member.Get("/member/login.aspx");
        // Members sign in on a page of their own, whose fields are named username and password.
        await member.Post(login, "ImageButton1.x", ("username", "ur_member"), ("password", "p"));
        Assert.Equal(expected, Menu(await member.Get("/member/left.aspx")));
    }
}

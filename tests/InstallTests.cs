/*
 * Checks the installer and the admin entry pages against the site that SiteFixture installed once.
 * It covers the schema, admin row and config the install produced, the refusal of a second
 * install, the connection probe, the error page, the captcha and login rules, and the admin
 * frames. Most tests read the database or the site folder directly to confirm what a page
 * reported. All tests share one installed database, so counts are either compared before and after
 * an action or limited to user names that only one test creates.
 */
using System.Text;
using Xunit;

using static Valmebex.Tests.Check;

namespace Valmebex.Tests;

[Collection("site")]
public class InstallTests(SiteFixture site)
{

    [Fact]
    public void Install_creates_schema_administrator_settings_and_connection()
    {
        Assert.Contains("安装完成", site.Installed!.Html);
        // The install must leave exactly 44 stored procedures in the current database, counted
        // through information_schema rather than by listing them.
        Assert.Equal(44L, Convert.ToInt64(Db.Scalar("select count(*) from information_schema.routines where routine_schema=database() and routine_type='PROCEDURE'")));
        var admin = Db.Rows("select u_id, u_pass, u_nc from Fm_user where u_name=@n", ("@n", site.AdminName)).Single();
        // The stored password must be the MD5 hex of the installed admin password; ignoreCase lets
        // either letter case of the stored hex pass, since Md5 yields uppercase.
        Assert.Equal(Md5(site.AdminPass), (string)admin["u_pass"]!, ignoreCase: true);
        // The admin user must be linked to role 1 in the user-role table, the role whose name the
        // main frame shows in Frames_show_name_menu_and_counts.
        Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from Fm_urcenter where u_id=@u and r_id=1", ("@u", admin["u_id"]!))));
        Assert.Equal("测试网站", Db.Scalar("select webname from Fm_webset where sid=1"));
        // The installer writes the chosen database name into the site's web.config connection
        // string, so this reads the file on disk under Root.
        Assert.Contains("database=" + SiteFixture.DbName, File.ReadAllText(Path.Combine(SiteFixture.Root, "web.config")));
    }

    [Fact]
    public async Task Install_again_is_refused_and_a_failing_one_is_not_reported_complete()
    {
        var b = site.NewBrowser();
        (string, string?)[] Form(string db, string admin) => [("TextBox1", "127.0.0.1"), ("TextBox2", "vtest"), ("TextBox3", "vtest"),
            ("TextBox4", db), ("TextBox5", admin), ("TextBox6", "pw"), ("TextBox8", "另一个网站"), ("TextBox9", SiteFixture.Url + "/")];
        long Users() => Convert.ToInt64(Db.Scalar("select count(*) from Fm_user where u_name in ('again','broken')"));
        // With the lock file in place, a second install naming another database and admin must
        // only raise the alert and leave web.config pointing at the test database.
        var again = await b.PostBackEvent(await b.Get("/install/stall_1.aspx"), "LinkButton1", "", Form("other_db", "again"));
        Assert.Contains("网站已经安装!如需重新安装,请先删除 install/install.lock", again.Alerts);
        Assert.Contains("database=" + SiteFixture.DbName, File.ReadAllText(Path.Combine(SiteFixture.Root, "web.config")));

        // without the lock, an install whose tables already stand fails and says so
        var lockFile = Path.Combine(SiteFixture.Root, "install/install.lock");
        // Moving the lock aside lets the installer run again; the finally block puts it back,
        // overwriting any lock this run wrote, so later tests and reruns still see an installed
        // site.
        File.Move(lockFile, lockFile + ".bak");
        try
        {
            var broken = await b.PostBackEvent(await b.Get("/install/stall_1.aspx"), "LinkButton1", "", Form(SiteFixture.DbName, "broken"));
            // Packing the alert text, the completion check and the lock check into one tuple makes
            // a failure report all three at once.
            Assert.Equal(("安装失败,请检查数据库!", false, false), (string.Join("|", broken.Alerts), broken.Html.Contains("安装完成"), File.Exists(lockFile)));
        }
        finally { File.Move(lockFile + ".bak", lockFile, true); }
        // Neither attempt may have added its admin user, and the site name set at install must be
        // unchanged.
        Assert.Equal((0L, "测试网站"), (Users(), Db.Scalar("select webname from Fm_webset where sid=1")));
    }

    [Fact]
    public async Task Connection_check_answers_1_for_good_credentials_and_0_otherwise()
    {
        var b = site.NewBrowser();
        // A bare POST with server, uid, pwd and database fields and no WebForms state is answered
        // with just 1 or 0 as the page text, trimmed of whitespace.
        var good = await b.PostRaw("/install/stall_1.aspx", ("server", "127.0.0.1"), ("uid", "vtest"), ("pwd", "vtest"), ("database", SiteFixture.DbName));
        Assert.Equal("1", good.Html.Trim());
        var bad = await b.PostRaw("/install/stall_1.aspx", ("server", "127.0.0.1"), ("uid", "vtest"), ("pwd", "wrong"), ("database", SiteFixture.DbName));
        Assert.Equal("0", bad.Html.Trim());
    }

    [Fact]
    public async Task Errors_end_on_the_error_page_with_the_address_and_the_message()
    {
        var b = site.NewBrowser();
        // Opting in stops Send from failing the test on the error page; the non-numeric aid is the
        // input that makes the page fail here.
        b.ExpectError = true;
        var bad = await b.Get("/affiche.aspx?aid=x");
        Assert.EndsWith("/ApplicationError.aspx", bad.Url);
        Assert.Contains("/affiche.aspx?aid=x", bad.Text);
        Assert.NotEmpty(bad.Document.GetElementById("Lab_intro")!.TextContent);
    }

    [Fact]
    public async Task Captcha_is_a_50x22_gif_whose_code_a_wrong_entry_does_not_match_and_one_sign_in_uses_up()
    {
        var b = site.NewBrowser();
        // no captcha loaded yet
        Assert.Contains("请输入正确的验证码!", (await b.Post(await b.Get("/admin/login.aspx"), "Login.x", ("u_name", site.AdminName), ("UserCode", ""))).Alerts);
        var gif = await b.Get("/SCard/CheckCode.aspx");
        // A GIF starts with this signature, and its screen width and height are little-endian
        // 16-bit values at byte offsets 6 and 8, which BitConverter reads directly on
        // little-endian machines.
        Assert.Equal("GIF8", Encoding.ASCII.GetString(gif.Body, 0, 4));
        Assert.Equal(50, BitConverter.ToUInt16(gif.Body, 6));
        Assert.Equal(22, BitConverter.ToUInt16(gif.Body, 8));
        var login = await b.Get("/admin/login.aspx");
        // This login page, loaded after the image set the session's code, is kept for the reuse
        // check below; a wrong code is refused here.
        var refused = await b.Post(login, "Login.x", ("u_name", site.AdminName), ("u_pass", site.AdminPass), ("UserCode", "abcd"));
        Assert.Contains("请输入正确的验证码!", refused.Alerts);

        // SignIn sets the code to 1234 and then fails on the password; that attempt uses up the
        // code, so the old page posted again with 1234 and right credentials is refused on the
        // captcha.
        Assert.Contains("请输入正确的用户名和密码!", (await b.SignIn(site.AdminName, "nope")).Alerts);
        var reused = await b.Post(login, "Login.x", ("u_name", site.AdminName), ("u_pass", site.AdminPass), ("UserCode", "1234"));
        Assert.Contains("请输入正确的验证码!", reused.Alerts);
    }

    [Fact]
    public async Task Admin_login_refuses_wrong_password_and_roleless_user_and_records_good_login()
    {
        // The count is read first because other tests also sign in as admin; only the difference
        // made by this test's one good sign-in is checked.
        var before = Convert.ToInt64(Db.Scalar("select count(*) from Fm_login where lo_user=@u", ("@u", site.AdminName)));
        var wrong = await site.NewBrowser().SignIn(site.AdminName, "nope");
        Assert.Contains("请输入正确的用户名和密码!", wrong.Alerts);
        // Inserted directly, with no row in the user-role table, so the password check passes but
        // the role check does not.
        Db.Exec("insert into Fm_user(u_name,u_pass,u_nc,u_mail) values('norole',@p,'x','x@x')", ("@p", Md5("pw")));
        var roleless = await site.NewBrowser().SignIn("norole", "pw");
        Assert.Contains("您无权登陆后台!", roleless.Alerts);
        await site.Admin();
        Assert.Equal(before + 1, Convert.ToInt64(Db.Scalar("select count(*) from Fm_login where lo_user=@u", ("@u", site.AdminName))));
    }

    [Fact]
    public async Task Admin_page_without_sign_in_goes_to_login()
    {
        var page = await site.NewBrowser().Get("/admin/main.aspx");
        // The login redirect is a script assignment to location.href in a normal page, not an HTTP
        // 3xx, so it is read through WebPage.Redirect.
        Assert.Equal("/admin/login.aspx", page.Redirect);
    }

    [Fact]
    public async Task Frames_show_name_menu_and_counts()
    {
        var b = await site.Admin();
        Assert.Contains(site.AdminName, (await b.Get("/admin/top.aspx")).Text);
        var left = await b.Get("/admin/left.aspx");
        // Menu entries granted to role 1; top-level entries have parent 0, six are expected, and
        // every granted name must appear in the left frame.
        var menu = Db.Rows("select m_name, m_parent from Fm_menu m join Fm_power p on p.m_id=m.m_id where p.r_id=1");
        Assert.Equal(6, menu.Count(r => Convert.ToInt32(r["m_parent"]) == 0));
        Assert.All(menu, r => Assert.Contains((string)r["m_name"]!, left.Text));
        var main = (await b.Get("/admin/main.aspx")).Text;
        Assert.Contains("创始人", main);
        Assert.Contains((string)Db.Scalar("select r_name from Fm_role where r_id=1")!, main);
        Assert.Contains("用户数: " + Db.Scalar("select count(*) from Fm_user"), main);
        Assert.Contains("评论数: " + Db.Scalar("select count(*) from Fm_comment"), main);
    }
}

/*
 * Installer page that checks a MySQL connection, writes it into web.config, builds the schema and
 * seeds starting data. A posted server field turns the request into a probe: the page writes 1 or
 * 0 for whether that connection opens, then closes the response. The install click refuses to run
 * while install.lock exists. It then saves the connection string and runs the table, view and
 * procedure scripts, and seeds data only if no statement has failed. The lock file is written only
 * after a run with no failure, and every statement sets the shared failed flag on error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySqlConnector;
using System.Xml;
using Valmebex.Bussiness;
using ATL.IO;
public partial class install_stall_1 : System.Web.UI.Page
{
    /// <summary>
    /// Reads the SQL scripts and writes the lock file.
    /// </summary>
    private IOStream stream = new IOStream();
    private Valmebex.Bussiness.public_select ps = new public_select();
    /// <summary>
    /// Set by ExecuteNonQuery on any statement error and never cleared within the request.
    /// LinkButton1_Click reads it to skip seeding and to withhold the lock file.
    /// </summary>
    private bool failed = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Strips this page's path from the request URL, leaving the site root with its
            // trailing slash.
            TextBox9.Text = Request.Url.ToString().Replace("install/stall_1.aspx", "");
            tab_end.Visible = false;
        }


        // This check runs on every request. Response.Close cuts the connection, so the client gets
        // only the flag text.
        if (Request.Form["server"] != null)
        {
            Response.ContentType = "text/html";
            string conStr = "server=" + Request.Form["server"].ToString() + ";uid=" + Request.Form["uid"].ToString() + ";pwd=" + Request.Form["pwd"].ToString() + ";database=" + Request.Form["database"].ToString() + "";
            Response.Write(GetCon(conStr));
            Response.Flush();
            Response.Close();
        }
    }
    /// <summary>
    /// 检测数据库连接字符串是否正确
    /// </summary>
    private string GetCon(string str)
    {
        string flag = "";
        MySqlConnection mycon = new MySqlConnection(str);
        try
        {
            mycon.Open();
            // After a successful Open the state is Open, so the flag is normally 1. Any exception
            // from Open yields 0 instead.
            if (mycon.State == System.Data.ConnectionState.Closed)
            {
                flag = "0";
            }
            else
            {
                flag = "1";
            }
        }
        catch
        {
            flag = "0";
        }
        finally
        {
            // Closing in finally runs whether or not Open succeeded.
            mycon.Close();
        }
        return flag;
    }
    /// <summary>
    /// 开始安装
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // The lock file sits beside this page and blocks reinstalling until it is deleted.
        if (System.IO.File.Exists(Server.MapPath("install.lock")))
        {
            Response.Write("<script>alert('网站已经安装!如需重新安装,请先删除 install/install.lock');</script>");
            return;
        }
        // ConfigSave writes web.config first, but the SQL steps build their connection from the
        // text boxes, not from the saved configuration.
        ConfigSave();//保存数据库连接
        CreateTable();//创建表和存储过程
        if (!failed) CreateData();//添加基础所需数据
        if (failed)
        {
            Response.Write("<script>alert('安装失败,请检查数据库!');</script>");
            return;
        }
        // Only the file's existence is checked later; its content is just the install time.
        stream.WriteFile(Server.MapPath("install.lock"), DateTime.Now.ToString());
        tab_start.Visible = false;
        tab_end.Visible = true;
    }

    /// <summary>
    /// 添加基础数据
    /// </summary>
    private void CreateData()
    {
        // data.sql runs as one command, unlike the split scripts in CreateTable.
        string str = stream.ReadFile(Server.MapPath("data/data.sql"));
        ExecuteNonQuery(str);

        // The admin password is stored as the MD5 hash produced by FormsAuthentication.
        string pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox6.Text.Trim(), "MD5");
        sys_user_user u = new sys_user_user();
        // The Fm_urcenter row is inserted only when the user insert succeeds.
        if (ExecuteNonQuery("insert into Fm_user values(@username,@password,'创始人',@info)",
            new MySqlParameter("@username", TextBox5.Text.Trim()),
            new MySqlParameter("@password", pass),
            new MySqlParameter("@info", TextBox7.Text.Trim())))
        {
            ExecuteNonQuery("insert into Fm_urcenter values(1,1)");
        }

        // Text boxes 8 through 11 fill the variable columns of the site settings row with id 1.
        ExecuteNonQuery("insert into Fm_webset values(1,@value1,@value2,@value3,'upload','云帆新闻文章系统','云帆-从简单开始-到简单结束','云帆版权所有',@value4,1,1,'html/')",
            new MySqlParameter("@value1", TextBox8.Text),
            new MySqlParameter("@value2", TextBox9.Text),
            new MySqlParameter("@value3", TextBox10.Text),
            new MySqlParameter("@value4", TextBox11.Text));
    }
    /// <summary>
    /// 创建数据库表和存储过程
    /// </summary>
    private void CreateTable()
    {
        // Each script is split into batches at every GO, which is replaced by a pipe before
        // splitting. Batches run in file order, tables and views before procedures.
        string[] sqls = stream.ReadFile(Server.MapPath("data/table_view.sql")).Replace("GO", "|").Split('|');
        for (int i = 0; i < sqls.Length; i++)
        {
            ExecuteNonQuery(sqls[i]);
        }
        string[] proc = stream.ReadFile(Server.MapPath("data/proc.sql")).Replace("GO", "|").Split('|');
        for (int i = 0; i < proc.Length; i++)
        {
            ExecuteNonQuery(proc[i]);
        }
    }
    /// <summary>
    /// 保存数据库连接到web.config中
    /// </summary>
    private void ConfigSave()
    {
        // Built from the same four text boxes as ExecuteNonQuery, so the saved string matches the
        // one used during installation.
        string conStr = "server=" + TextBox1.Text + ";uid=" + TextBox2.Text + ";pwd=" + TextBox3.Text + ";database=" + TextBox4.Text + "";
        XmlDataDocument xmldoc = new XmlDataDocument();
        string xmlfile = Server.MapPath("../web.config");
        xmldoc.Load(xmlfile);
        XmlNode config = null;
        // Finds the root configuration element. Only connectionStrings entries named Conn receive
        // the new value.
        foreach (XmlNode child in xmldoc.ChildNodes)
        {
            if (child.Name == "configuration")
            {
                config = child;
            }
        }
        foreach (XmlNode ch in config.ChildNodes)
        {
            if (ch.Name == "connectionStrings")
            {
                foreach (XmlNode node in ch.ChildNodes)
                {
                    if (node.Attributes["name"].Value == "Conn")
                    {
                        node.Attributes["connectionString"].Value = conStr;
                    }
                }
            }
        }
        xmldoc.Save(xmlfile);
    }

    /// <summary>
    /// 执行SQL语句
    /// </summary>
    /// <param name="sql">sql语句</param>
    /// <param name="parameters">sql参数</param>
    private bool ExecuteNonQuery(string sql, params MySqlParameter[] parameters)
    {
        // Each statement opens its own connection and no transaction spans them, so a failure
        // leaves earlier statements applied.
        string conStr = "server=" + TextBox1.Text + ";uid=" + TextBox2.Text + ";pwd=" + TextBox3.Text + ";database=" + TextBox4.Text + "";
        MySqlConnection mycon = new MySqlConnection(conStr);
        using (MySqlCommand cmd = new MySqlCommand())
        {
            mycon.Open();
            cmd.Connection = mycon;
            cmd.CommandText = sql;
            if (parameters != null)
            {
                cmd.Parameters.AddRange(parameters);
            }
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch
            {
                // The error is swallowed, and callers see only the false result and the failed
                // flag.
                failed = true;
                return false;
            }
            finally
            {
                mycon.Close();
            }
        }
    }
}

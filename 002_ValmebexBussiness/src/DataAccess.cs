/*
 * Builds MySQL commands and runs each one on a new connection. Database creates commands and
 * parameters, and DataQuery executes them: Query runs statements that return no rows, and Select
 * returns result sets. Each execution calls Connection, which reads the connection string from the
 * config file again. A command built by db can therefore be passed to GetData more than once, and
 * each run binds it to a new connection.
 */
using System.Collections;
using System.Web;
using System.Xml;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Valmebex.DataAccess
{
    /// <summary>
    /// 数据访问: 命令的创建(db)与执行(GetData), 连接字符串取自 web.config 的 Conn
    /// </summary>
    public class DataAccess
    {
        /// <summary>
        /// Shared instances used across the code as DataAccess.db and DataAccess.GetData; neither
        /// class has fields, so they hold no per-call state.
        /// </summary>
        public static readonly Database db = new Database();
        public static readonly DataQuery GetData = new DataQuery();

        /// <summary>
        /// Conn 从 web.config 文件读取: 安装程序在网站运行时改写它, 而宿主不重新载入配置
        /// (fastcgi-mono-server4 在 MONO_MANAGED_WATCHER=disabled 下运行, 否则改写会在安装途中卸载网站)
        /// </summary>
        internal static MySqlConnection Connection()
        {
            // The file is parsed on every call, so every query pays for one XML load; without a
            // Conn entry SelectSingleNode returns null and the following line throws
            // NullReferenceException.
            XmlDocument config = new XmlDocument();
            config.Load(HttpRuntime.AppDomainAppPath + "web.config");
            XmlNode conn = config.SelectSingleNode("/configuration/connectionStrings/add[@name='Conn']");
            return new MySqlConnection(conn.Attributes["connectionString"].Value);
        }
    }

    public class Database
    {
        public DbCommand GetStoredProcCommand(string name)
        {
            // The name is sent as a stored procedure name, not as SQL text.
            return new MySqlCommand(name) { CommandType = CommandType.StoredProcedure };
        }

        public DbCommand GetSqlStringCommand(string sql)
        {
            return new MySqlCommand(sql);
        }

        public void AddInParameter(DbCommand cmd, string name, DbType type, object value)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }

        public void AddOutParameter(DbCommand cmd, string name, DbType type, int size)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Size = size;
            // Size matters for variable-length types such as strings; the value can be read back
            // from this parameter after the command has run.
            parameter.Direction = ParameterDirection.Output;
            cmd.Parameters.Add(parameter);
        }
    }

    public class DataQuery
    {
        /// <summary>
        /// 执行命令, 成功返回 true, 数据库出错返回 false
        /// </summary>
        public bool Query<T>(T cmd) where T : DbCommand
        {
            using (MySqlConnection conn = DataAccess.Connection())
            {
                // Open is outside the try, so a failure to connect reaches the caller as an
                // exception rather than as false.
                conn.Open();
                cmd.Connection = conn;
                try
                {
                    // Only DbException becomes false, and other exception types pass to the
                    // caller; on every path the using block disposes the connection.
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (DbException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 执行查询, 返回结果表的 DataView
        /// </summary>
        public IList Select(DbCommand cmd)
        {
            using (MySqlConnection conn = DataAccess.Connection())
            {
                cmd.Connection = conn;
                DataTable table = new DataTable();
                // Fill opens the closed connection and closes it again, which is why Select does
                // not call Open; the cast means only a MySqlCommand can be passed.
                new MySqlDataAdapter((MySqlCommand)cmd).Fill(table);
                // The result is typed as IList, so callers cast it back to DataView with as.
                return table.DefaultView;
            }
        }
    }
}

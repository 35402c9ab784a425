/*
 * Writes the site settings row with a parameterised UPDATE statement instead of a stored
 * procedure. AddValue attaches each field as a parameter, and GetData.Query runs the command and
 * returns its bool.
 */
using Valmebex.DataAccess;
using System.Data.SqlClient;
using Valmebex.EntityClass;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    public class sys_webset
    {
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="webset"></param>
        /// <returns></returns>
        public bool Webset_Update(Webset webset)
        {
            //执行以下的update语句
            string sql = "update Fm_webset set webname=@webname,weburl=@weburl,title=@title,uppath=@uppath,keyword=@keyword,intro=@intro,banquan=@banquan,beian=@beian,member=@member,tougao=@tougao,html=@html where sid=1";
            //把sql封装至comm里，赋予参数给方所用
            DbCommand db_Comm = Valmebex.DataAccess.DataAccess.db.GetSqlStringCommand(sql);
            // The statement is fixed to sid=1, so only that one row is ever changed. If that row
            // is absent, the statement updates nothing. Each name passed to AddValue must match
            // its placeholder in sql exactly.
            AddValue(db_Comm, "@webname", webset.webname);
            AddValue(db_Comm, "@weburl", webset.weburl);
            AddValue(db_Comm, "@title", webset.title);
            AddValue(db_Comm, "@uppath", webset.uppath);
            AddValue(db_Comm, "@keyword", webset.keyword);
            AddValue(db_Comm, "@intro", webset.intro);
            AddValue(db_Comm, "@banquan", webset.banquan);
            AddValue(db_Comm, "@beian", webset.beian);
            AddValue(db_Comm, "@member", webset.member);
            AddValue(db_Comm, "@tougao", webset.tougao);
            AddValue(db_Comm, "@html", webset.html);
            // The bool from Query is returned unchanged to the caller.
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }

        private static void AddValue(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
        }
    }
}

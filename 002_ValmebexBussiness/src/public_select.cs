/*
 * Runs SQL through the shared data layer, either built from caller-supplied table, field and
 * condition text or passed in whole. Getps returns the rows as a DataView, and Queryps returns
 * false on a database error.
 */
using System.Data;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// 公共查询: 按表名、字段和条件取数据, 执行 sql 语句
    /// </summary>
    public class public_select
    {
        public DataView Getps(string table, string fields, string where)
        {
            string sql = "select " + fields + " from " + table;
            if (!string.IsNullOrEmpty(where))
            {
                sql += " where " + where;
            }
            DbCommand dc = DataAccess.DataAccess.db.GetSqlStringCommand(sql);
            return DataAccess.DataAccess.GetData.Select(dc) as DataView;
        }

        public bool Queryps(string sql)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetSqlStringCommand(sql);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
    }
}

/*
 * Builds paged and counted SELECT statements by joining the given table, column, condition and
 * order into SQL text, then runs them through the shared data layer. Each method returns a
 * DataView, and the two shorter page methods pass through to PageView_ByOrder with descending
 * order.
 */
using System.Data;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// 分页: 总行数(PageRow)与一页的数据(PageView...)
    /// </summary>
    public class Formpage
    {
        private static string Where(string where)
        {
            // A null or empty condition adds no where clause at all.
            return string.IsNullOrEmpty(where) ? "" : " where " + where;
        }

        private static DataView Run(string sql)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetSqlStringCommand(sql);
            return DataAccess.DataAccess.GetData.Select(dc) as DataView;
        }

        /// <summary>
        /// 条件下的总行数, 在第一行的 total 列
        /// </summary>
        public object PageRow(string table, string col, int pageSize, int pageIndex, string where)
        {
            return Run("select count(" + col + ") as total from " + table + Where(where));
        }

        public DataView PageView(string table, string col, int pageSize, int pageIndex)
        {
            return PageView_ByOrder(table, col, pageSize, pageIndex, null, 1);
        }

        public DataView PageView_Bywhere(string table, string col, int pageSize, int pageIndex, string where)
        {
            return PageView_ByOrder(table, col, pageSize, pageIndex, where, 1);
        }

        /// <summary>
        /// 按 col 排序的一页, order 为 1 时降序, 0 时升序
        /// </summary>
        public DataView PageView_ByOrder(string table, string col, int pageSize, int pageIndex, string where, int order)
        {
            // An index of 0 or below is treated as the first page. Example: pageSize 10 and
            // pageIndex 3 give limit 10 offset 20.
            if (pageIndex < 1) pageIndex = 1;
            // Every order value other than 0 sorts descending.
            return Run("select * from " + table + Where(where) + " order by " + col + (order == 0 ? " asc" : " desc")
                + " limit " + pageSize + " offset " + (pageIndex - 1) * pageSize);
        }
    }
}

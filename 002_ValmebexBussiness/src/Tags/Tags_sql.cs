/*
 * Reads site, column and document rows for the tag engine, binding each argument to a positional
 * parameter. Select and Query wrap the shared DataQuery. First, Webset, Column and Document return
 * single rows. Documents and Count share the audited-document filter, so a condition written for
 * one also works with the other.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Valmebex.Tags
{
    /// <summary>
    /// 标签引擎的数据读取, 参数依次为 @p0, @p1, ...
    /// </summary>
    public class Tags_sql
    {
        // 文档连同其内容与栏目
        private const string Doc = "select m.docid,m.colid,m.title,m.keyword,m.intro,m.writertime,m.html,a.content,a.author,a.source,"
            + "c.cl_name,c.cl_path,c.cl_content,c.cl_temp_cont from Fm_model_main m inner join Fm_column c on c.cl_id=m.colid"
            + " left join Fm_model_article a on a.docid=m.docid";

        private static DbCommand Command(string sql, object[] values)
        {
            DbCommand cmd = DataAccess.DataAccess.db.GetSqlStringCommand(sql);
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter p = cmd.CreateParameter();
                // Names follow array order, so values[0] becomes @p0; DbType is not set, so each
                // type is inferred from its value.
                p.ParameterName = "@p" + i;
                p.Value = values[i];
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        public DataView Select(string sql, params object[] values)
        {
            return DataAccess.DataAccess.GetData.Select(Command(sql, values)) as DataView;
        }

        public bool Query(string sql, params object[] values)
        {
            return DataAccess.DataAccess.GetData.Query(Command(sql, values));
        }

        /// <summary>
        /// 第一行, 没有时为 null
        /// </summary>
        public DataRow First(string sql, params object[] values)
        {
            DataView dv = Select(sql, values);
            // An empty result gives null, so callers check for null before reading columns.
            return dv.Count == 0 ? null : dv[0].Row;
        }

        public DataRow Webset()
        {
            return First("select * from Fm_webset where sid=1");
        }

        public DataRow Column(int cid)
        {
            return First("select * from Fm_column where cl_id=@p0", cid);
        }

        public DataRow Document(int docid)
        {
            return First(Doc + " where m.docid=@p0", docid);
        }

        /// <summary>
        /// 已审核文档, 新的在前; where 为附加条件(如 " and m.colid=@p0"), value 为其 @p0
        /// </summary>
        public DataView Documents(string where, object value, int start, int count)
        {
            // The value is bound to @p0 even when where does not use it, which keeps start and
            // count at @p1 and @p2; MySQL's limit start,count then skips start rows. The inner
            // join leaves out documents whose colid matches no column.
            return Select(Doc + " where m.audit=1" + where + " order by m.docid desc limit @p1,@p2", value, start, count);
        }

        public int Count(string where, object value)
        {
            // count(*) always returns exactly one row, so [0][0] is the total.
            return Convert.ToInt32(Select("select count(*) from Fm_model_main m where m.audit=1" + where, value)[0][0]);
        }
    }
}

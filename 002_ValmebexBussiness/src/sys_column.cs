/*
 * Stores column records through stored procedures. Column_add and Column_update are full writes,
 * and Column_del deletes by id. Two narrow updates change only the parent link or only the sort
 * order, so a caller can move or reorder a column without resending the rest of its fields. Every
 * method builds a command from DataAccess.db, binds entity fields as typed inputs and returns
 * GetData.Query's bool.
 */
using System;
using System.Data;
using Valmebex.DataAccess;
using System.Data.SqlClient;
using Valmebex.EntityClass;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// Holds no fields; each method creates and runs its own command.
    /// </summary>
    public class sys_column
    {
        /// <summary>
        /// 更新父级ID
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool Column_Parent_Update(Valmebex.EntityClass.Column column)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_column_Parent");
            // Only cl_id and cl_parent are sent, so a move needs just those two fields filled in
            // the entity.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_id", DbType.Int32, column.cl_id);
            // cl_parent is bound as a string, not an int like cl_id, and the add and update
            // methods bind it the same way.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_parent", DbType.String, column.cl_parent);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool Column_Px_Update(Valmebex.EntityClass.Column column)
        {
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_column_PxUpdate");
            // Only the sort order changes; cl_px is an Int32 here, just as in the full add and
            // update.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_id", DbType.Int32, column.cl_id);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_px", DbType.Int32, column.cl_px);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool Column_add(Valmebex.EntityClass.Column column)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_column_ADD");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, column.cl_id是变量数据
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_id", DbType.Int32, column.cl_id);
            // @cl_id above is an input, so the caller chooses the id for a new column, and nothing
            // is read back afterwards.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_name", DbType.String, column.cl_name);
            // cl_tg, cl_xs and cl_location are bound as DbType.Boolean, while cl_options and
            // cl_attribute are bound as Int32.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_tg", DbType.Boolean, column.cl_tg);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_xs", DbType.Boolean, column.cl_xs);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_path", DbType.String, column.cl_path);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_location", DbType.Boolean, column.cl_location);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_options", DbType.Int32, column.cl_options);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_attribute", DbType.Int32, column.cl_attribute);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_temp_index", DbType.String, column.cl_temp_index);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_temp_list", DbType.String, column.cl_temp_list);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_temp_cont", DbType.String, column.cl_temp_cont);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_content", DbType.String, column.cl_content);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_default", DbType.String, column.cl_default);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_list", DbType.String, column.cl_list);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_url", DbType.String, column.cl_url);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_keyword", DbType.String, column.cl_keyword);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_intro", DbType.String, column.cl_intro);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_parent", DbType.String, column.cl_parent);
            // This set of parameters matches Column_update one for one, so a field added to Column
            // must be bound in both methods and declared in both procedures.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_px", DbType.Int32, column.cl_px);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool Column_update(Valmebex.EntityClass.Column column)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_column_Update");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, column.cl_id是变量数据
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_id", DbType.Int32, column.cl_id);
            // These are the same 19 parameters as Column_add, except that here @cl_id above
            // selects the existing row to change.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_name", DbType.String, column.cl_name);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_tg", DbType.Boolean, column.cl_tg);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_xs", DbType.Boolean, column.cl_xs);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_path", DbType.String, column.cl_path);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_location", DbType.Boolean, column.cl_location);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_options", DbType.Int32, column.cl_options);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_attribute", DbType.Int32, column.cl_attribute);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_temp_index", DbType.String, column.cl_temp_index);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_temp_list", DbType.String, column.cl_temp_list);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_temp_cont", DbType.String, column.cl_temp_cont);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_content", DbType.String, column.cl_content);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_default", DbType.String, column.cl_default);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_list", DbType.String, column.cl_list);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_url", DbType.String, column.cl_url);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_keyword", DbType.String, column.cl_keyword);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_intro", DbType.String, column.cl_intro);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_parent", DbType.String, column.cl_parent);
            // Because every field is sent, any field left unset on the entity reaches the
            // procedure with its default value.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_px", DbType.Int32, column.cl_px);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public bool Column_del(Valmebex.EntityClass.Column column)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程,只有一个查询条件
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_column_Delete");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, column.cl_id是变量数据
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@cl_id", DbType.Int32, column.cl_id);
            // Only cl_id is sent; what happens to columns whose cl_parent refers to this one is up
            // to the procedure.
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
    }
}

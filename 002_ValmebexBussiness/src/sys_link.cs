/*
 * Adds, updates and deletes link records through three stored procedures. Each command is built
 * from DataAccess.db and run by GetData.Query, and its bool is returned. Add and update bind the
 * same six data fields, while update and delete use link_id as the key.
 */
using System;
using System.Data;
using Valmebex.DataAccess;
using System.Data.SqlClient;
using Valmebex.EntityClass;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    public class sys_link
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public bool Link_Add(Link link)
        {
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_link_ADD");
            // @link_id is an output that the procedure sets, but it is never read back, so
            // link.link_id is unchanged after Link_Add returns.
            DataAccess.DataAccess.db.AddOutParameter(db_Comm, "@link_id", DbType.Int32, link.link_id);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_name", DbType.String, link.link_name);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_url", DbType.String, link.link_url);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_px", DbType.Int32, link.link_px);
            // link_type is bound as a Boolean, so it holds one of only two values.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_type", DbType.Boolean, link.link_type);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_logo", DbType.String, link.link_logo);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_intro", DbType.String, link.link_intro);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public bool Link_Update(Link link)
        {
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_link_Update");
            // In the update, @link_id is an input that names the row to change, unlike in
            // Link_Add.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_id", DbType.Int32, link.link_id);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_name", DbType.String, link.link_name);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_url", DbType.String, link.link_url);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_px", DbType.Int32, link.link_px);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_type", DbType.Boolean, link.link_type);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_logo", DbType.String, link.link_logo);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_intro", DbType.String, link.link_intro);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public bool Link_Del(Link link)
        {
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_link_Delete");
            // The delete reads only link_id from the entity and ignores every other field.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@link_id", DbType.Int32, link.link_id);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
    }
}

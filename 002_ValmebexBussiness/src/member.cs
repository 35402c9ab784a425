/*
 * Runs member-related stored procedures. Each method builds a command from the shared
 * DataAccess.db factory and binds its arguments as typed input or output parameters. Writes go to
 * GetData.Query, whose bool is returned as is. Reads go to GetData.Select and come back as a
 * DataView. No state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using Valmebex.DataAccess;
using System.Data.SqlClient;
using Valmebex.EntityClass;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    public class member
    {
        public bool MemberPowerDel(Member_power power)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_member_power_Delete");
            // Only rid is read from the entity; every other field of power is ignored by the
            // delete.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@rid", DbType.Int32, power.rid);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        public bool MemberPowerAdd(Member_power power)
        {
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_member_power_ADD");
            // @pid is declared as an output that the procedure fills, but it is never read back,
            // so power.pid stays as it was after the call.
            DataAccess.DataAccess.db.AddOutParameter(db_Comm, "@pid", DbType.Int32, power.pid);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@mid", DbType.Int32, power.mid);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@rid", DbType.Int32, power.rid);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 判断会员权限接口
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public DataView member_role(int uid)
        {
            //调用存储过程Fm_member_urcenter
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_member_urcenter");
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@uid", DbType.Int32, uid);
            // The as cast gives null instead of throwing when Select returns something other than
            // a DataView, so callers get null in that case.
            return DataAccess.DataAccess.GetData.Select(db_Comm) as DataView;

        }
        /// <summary>
        /// 会员菜单接口
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataView member_menu(string where)
        {
            //调用存储过程Fm_member_menu_proc
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_member_menu_proc");
            // The where text is sent as a typed string parameter; how it is applied is left to the
            // procedure body.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@where", DbType.String, where);
            // The same cast as member_role applies, with null in place of a non-DataView result.
            return DataAccess.DataAccess.GetData.Select(db_Comm) as DataView;
        }
    }
}

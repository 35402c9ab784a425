/*
 * Creates, updates and deletes user accounts and user-to-role links, each through one stored
 * procedure on DataAccess.DataAccess.db. sys_user_add is the only method that reads an output
 * parameter. It returns the new u_id, which is the kind of value an Urcenter carries in u_id for
 * sys_ur_add or sys_ur_update. The other methods return the bool from GetData.Query.
 */
using System;
using System.Data;
using System.Data.Common;
using Valmebex.EntityClass;
using Valmebex.DataAccess;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// æ¡è°ç¨ mssqlhelper
    /// </summary>
    public class sys_user_user
    {
        #region éè¿ç¨æ·
        /// <summary>
        /// æ°å¢é¦é¡µä¸è½½
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public Int32 sys_user_add(User user)
        {
            
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_user_ADD");
            // @u_id is the output the procedure fills with the new id, and it is read only after a
            // successful run.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@u_id", DbType.Int32, user.u_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_name", DbType.String, user.u_name);
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_pass", DbType.String, user.u_pass);
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_nc", DbType.String, user.u_nc);
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_mail", DbType.String, user.u_mail);
            // A failed query gives 0, which the callers take as failure.
            if (!DataAccess.DataAccess.GetData.Query(dc))
            {
                return 0;
            }
            // The id is parsed from the parameter's text, so an empty output throws
            // FormatException. On success the id is also stored into user.
            user.u_id = int.Parse(dc.Parameters["@u_id"].Value.ToString());
            return user.u_id;
        }

        /// <summary>
        /// æ°å¢ç¨æ·è§è²å¯¹åº
        /// </summary>
        /// <param name="ur"></param>
        /// <returns></returns>
        public bool sys_ur_add(Urcenter ur)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_urcenter_ADD");
            // c_id is an output and is not read back; u_id and r_id name the user and the role
            // being linked.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@c_id", DbType.Int32, ur.c_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_id", DbType.Int32,ur.u_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int32,ur.r_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }

        /// <summary>
        /// æ´æ°ç¨æ·ä¿¡æ¯
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool sys_user_update(User user)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_user_Update");
            // The record is passed by u_id, with u_name, u_pass, u_nc and u_mail all sent
            // alongside it.
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_id", DbType.Int32, user.u_id);
            DataAccess.DataAccess.db.AddInParameter (dc, "@u_name",DbType.String  ,user.u_name);
            DataAccess.DataAccess.db.AddInParameter (dc, "@u_pass",DbType.String  ,user.u_pass);
            DataAccess.DataAccess.db.AddInParameter (dc, "@u_nc",DbType.String  , user.u_nc);
            DataAccess.DataAccess.db.AddInParameter (dc, "@u_mail",DbType.String  ,user.u_mail);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// æ´æ°ç¨æ·è§è²ä¿¡æ¯
        /// </summary>
        /// <param name="ur"></param>
        /// <returns></returns>
        public bool sys_ur_update(Urcenter ur)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_urcenter_Update");
            // Unlike in sys_ur_add, c_id goes in as an input here, together with the new u_id and
            // r_id.
            DataAccess.DataAccess.db.AddInParameter(dc, "@c_id", DbType.Int32,ur.c_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_id", DbType.Int32,ur.u_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int32, ur.r_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// å é¤ç¨æ·ä¿¡æ¯
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool sys_user_del(User user)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_user_Delete");
            // Only u_id is read from the user.
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_id",DbType.Int32 ,user.u_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

    }
}

/*
 * Wraps the stored procedures behind administrator sign-in. These record login entries with user,
 * IP and time, remove them by id, check a user name and password, and read a user's roles and
 * menu. Each method builds a stored-procedure command on DataAccess.DataAccess.db, adds its
 * parameters and passes it to GetData.Query for writes or GetData.Select for reads. The methods
 * return the resulting bool or IList and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;
using Valmebex.EntityClass;
using Valmebex.DataAccess;


namespace Valmebex.Bussiness
{
    public class Fm_Admin_Login
    {
        public Fm_Admin_Login() {}

        #region ç»å½ç¸å³
        /// <summary>
        /// å é¤ç»éæ¦æå¯¹åºIPå°å
        /// </summary>
        /// <param name="login"></param>
        /// <returns></returns>
        public bool Login_Ip_del(Login login)
        {
            // Removes one login entry, chosen by its lo_id.
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_login_Delete");
            DataAccess.DataAccess.db.AddInParameter(dc, "@lo_id", DbType.Int32,login.lo_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// æ°å¢ç»éæ¦ä¿¡æ¯
        /// </summary>
        /// <param name="login"></param>
        public void Login_Ip(Login login)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_login_ADD");
            // @lo_id is declared as an output parameter, but its value is not read back into login
            // after the call.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@lo_id", DbType.Int32, login.lo_id);
            DataAccess.DataAccess.db.AddInParameter(dc,"@lo_user",DbType.String ,login.lo_user);
            DataAccess.DataAccess.db.AddInParameter(dc,"@lo_ip",DbType.String ,login.lo_ip);
            DataAccess.DataAccess.db.AddInParameter(dc,"@lo_time",DbType.Time ,login.lo_time);
            // The bool from Query is not returned, so callers get no sign of success.
            DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

        #region ç¨æ·èå
        /// <summary>
        /// æ ¹æ®wheres æ¡ä»¶è·åç¨æ·æé«è§è²
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public IList Admin_Menu(string where)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_Admin_Menu");
            // The caller's where text is handed to the procedure as a single string parameter.
            DataAccess.DataAccess.db.AddInParameter(dc, "@where", DbType.String, where);
            return DataAccess.DataAccess.GetData.Select(dc);
        }
        /// <summary>
        /// æ ¹æ®ç¨æ·ID è·åç¨æ·è§è²
        /// </summary>
        /// <param name="u_id"></param>
        /// <returns></returns>
        public IList Admin_UR(Int32 u_id)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_Admin_UR");
            // Reads the roles for one user id as a list.
            DataAccess.DataAccess.db.AddInParameter(dc, "@u_id", DbType.Int32, u_id);
            return DataAccess.DataAccess.GetData.Select(dc);
        }
        #endregion

        #region æ¢è¦ç¸å³

        /// <summary>
        /// æ¢è¦å°åç©çç»å½ç¨æ·
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userpass"></param>
        /// <returns></returns>
        public IList Admin_Login(string username, string userpass)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_Admin_Login");
            // Both credentials go to Fm_Admin_Login unchanged, and the returned list is the
            // procedure's result set.
            DataAccess.DataAccess.db.AddInParameter(dc, "@username", DbType.String, username);
            DataAccess.DataAccess.db.AddInParameter(dc, "@userpass", DbType.String, userpass);
            return DataAccess.DataAccess.GetData.Select(dc);
        }
        #endregion

    }
}

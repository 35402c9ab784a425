/*
 * Manages permissions and roles through stored procedures. A power record pairs a menu id (m_id)
 * with a role id (r_id), and a role carries a name and a g_id. Writes return the bool from
 * GetData.Query, and reads return the IList from GetData.Select. power_del removes one power by
 * p_id, power_del_role removes all powers of one role, and get_role and get_menu read by role id
 * or menu id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Valmebex.EntityClass;
using Valmebex.DataAccess;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// æ¡è°ç¨ mssqlhelper
    /// </summary>
    public class sys_user_role
    {
        #region ç¨æ·æéç¸å³
        /// <summary>
        /// æéæ°å¢
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        public bool power_add(Power power)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_power_ADD");
            // p_id is an output parameter, and its value is not copied back to power.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@p_id", DbType.Int32, power.p_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@m_id", DbType.Int32, power.m_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int32, power.r_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// å é¤æé
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        public bool power_del(Power power)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_power_Delete");
            // Deletes the single power selected by p_id.
            DataAccess.DataAccess.db.AddInParameter(dc, "@p_id", DbType.Int32, power.p_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// ä¾æ®è§è²å é¤æé
        /// </summary>
        /// <param name="power"></param>
        /// <returns></returns>
        public bool power_del_role(Power power)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_power_Delete_1");
            // Deletes every power carrying this r_id, the same id that role_del takes.
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int32, power.r_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// è·åè§è²æé
        /// </summary>
        /// <param name="r_id"></param>
        /// <returns></returns>
        public IList get_role(Int32 r_id)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_get_power");
            // The id goes out as a 16-bit parameter, so it must lie between -32768 and 32767 even
            // though the argument is Int32.
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int16, r_id);
            return DataAccess.DataAccess.GetData.Select(dc);
        }
        /// <summary>
        /// æ ¹æ®æé±¼ ID è·åèå
        /// </summary>
        /// <param name="m_id"></param>
        /// <returns></returns>
        public IList get_menu(Int32 m_id)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_get_menu");
            // The same 16-bit range applies to m_id.
            DataAccess.DataAccess.db.AddInParameter(dc, "@m_id", DbType.Int16, m_id);
            return DataAccess.DataAccess.GetData.Select(dc);
        }
        #endregion

        #region ç¨æ·è§è²ç¸å³
        /// <summary>
        /// è§è²å é¤
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool role_del(Role role)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_role_Delete");
            // Deletes the role selected by r_id.
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int32, role.r_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// æ°å¢è§è²
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool role_add(Role role)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_role_ADD");
            // r_id is declared as an output and is not read back, so callers learn only success or
            // failure.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@r_id", DbType.Int32, role.r_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_name", DbType.String, role.r_name);
            DataAccess.DataAccess.db.AddInParameter(dc,"@g_id",DbType.Int32,role.g_id );
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// æ´æ°ç¨æ·è§è²
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool role_update(Role role)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_role_Update");
            // The role is passed by r_id, together with its new name and g_id.
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_id", DbType.Int32, role.r_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@r_name", DbType.String, role.r_name);
            DataAccess.DataAccess.db.AddInParameter(dc, "@g_id", DbType.Int32, role.g_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion
    }
}

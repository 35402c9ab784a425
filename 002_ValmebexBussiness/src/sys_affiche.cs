/*
 * Adds, updates and deletes notice records by calling three stored procedures. Add and Update send
 * the same title, content, author, time and view-count fields and differ only in how aff_id is
 * declared. Delete needs only aff_id, and each method returns the bool from GetData.Query.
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
    public class sys_affiche
    {
        #region å¬åç¸å³
        /// <summary>
        /// æ°å¢å¬å
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public bool Affiche_Add(Affiche sys)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_affiche_ADD");
            // aff_id is an output here and is not copied back into sys after the call.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@aff_id", DbType.Int32, sys.aff_id);
            DataAccess.DataAccess.db.AddInParameter(dc,"@aff_title",DbType.String,sys.aff_title);
            DataAccess.DataAccess.db.AddInParameter(dc,"@aff_content",DbType.String,sys.aff_content);
            DataAccess.DataAccess.db.AddInParameter(dc,"@aff_user",DbType.String,sys.aff_user);
            DataAccess.DataAccess.db.AddInParameter(dc,"@aff_btime",DbType.Time,sys.aff_btime);
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_look", DbType.Int32, sys.aff_look);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// æ´æ°å¬å
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public bool Affiche_Update(Affiche sys)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_affiche_Update");
            // Update identifies the notice by aff_id as an input and sends every other field with
            // it.
            DataAccess.DataAccess.db.AddInParameter(dc,"@aff_id", DbType.Int32, sys.aff_id);
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_title", DbType.String, sys.aff_title);
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_content", DbType.String, sys.aff_content);
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_user", DbType.String, sys.aff_user);
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_btime", DbType.Time, sys.aff_btime);
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_look", DbType.Int32, sys.aff_look);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// å é¤å¬åä¿¡æ¯
        /// </summary>
        /// <param name="sys"></param>
        /// <returns></returns>
        public bool Affiche_Delete(Affiche sys)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_affiche_Delete");
            // Only aff_id is read from the entity; its other fields are ignored.
            DataAccess.DataAccess.db.AddInParameter(dc, "@aff_id", DbType.Int32, sys.aff_id);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

    }
}

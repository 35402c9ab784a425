/*
 * Saves single-page records through two stored procedures, one for adding and one for updating.
 * Each sends the title, keywords, intro, content, template and path from the entity. Both methods
 * return the bool from GetData.Query and keep no state of their own.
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
    public class singlepage
    {
        #region å¯¹åºé¡µé¢ç¸å³
        /// <summary>
        /// æ°å¢é¦é¡µä¸è½½
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool ADD(Valmebex.EntityClass.singlepage sp)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_singlepage_ADD");
            // @sid is an output parameter here, so the procedure supplies a new record's id, yet
            // sp.sid is not updated after the call.
            DataAccess.DataAccess.db.AddOutParameter(dc, "@sid", DbType.Int32, sp.sid);
            DataAccess.DataAccess.db.AddInParameter(dc,"@stitle",DbType.String ,sp.stitle);
            DataAccess.DataAccess.db.AddInParameter(dc,"@skeywords",DbType.String  ,sp.skeywords);
            DataAccess.DataAccess.db.AddInParameter(dc,"@sintro",DbType.String  ,sp.sintro);
            DataAccess.DataAccess.db.AddInParameter(dc,"@scontent",DbType.String ,sp.scontent);
            DataAccess.DataAccess.db.AddInParameter(dc, "@stemplates", DbType.String, sp.stemplates);
            DataAccess.DataAccess.db.AddInParameter(dc,"@spath",DbType.String ,sp.spath);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// æ´æ°é¦é¡µå¹¿åæ°æ®
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool Update(Valmebex.EntityClass.singlepage sp)
        {
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_singlepage_Update");
            // Here sid is an input that identifies the record to overwrite, and the other six
            // fields are sent alongside it.
            DataAccess.DataAccess.db.AddInParameter(dc,"@sid",DbType.Int32, sp.sid);
            DataAccess.DataAccess.db.AddInParameter(dc,"@stitle",DbType.String ,sp.stitle);
            DataAccess.DataAccess.db.AddInParameter(dc,"@skeywords",DbType.String  ,sp.skeywords);
            DataAccess.DataAccess.db.AddInParameter(dc,"@sintro",DbType.String ,sp.sintro);
            DataAccess.DataAccess.db.AddInParameter(dc,"@scontent",DbType.String  ,sp.scontent);
            DataAccess.DataAccess.db.AddInParameter(dc, "@stemplates", DbType.String, sp.stemplates);
            DataAccess.DataAccess.db.AddInParameter(dc, "@spath", DbType.String, sp.spath);
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

    }
}

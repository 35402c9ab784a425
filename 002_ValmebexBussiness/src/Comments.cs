/*
 * Reads and writes the Fm_comment table: it works out the next floor number for a document,
 * inserts a comment, and deletes one comment or all comments of a document. Reads go through
 * public_select.Getps. Writes build a DbCommand on DataAccess.DataAccess.db and return the bool
 * that GetData.Query gives back.
 */
using System.Web;
using System.Data;
using System;
using Valmebex.EntityClass;
using Valmebex.DataAccess;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// æ¡è°ç¨SqlServerHelper
    /// </summary>
    public class Comments
    {
        /// <summary>
        /// è·åå½åæ¥¼å±éæ°
        /// </summary>
        /// <returns></returns>
        public int GetLou(Valmebex.EntityClass.Comments com)
        {
            // Starting at 1 covers a document that has no comments yet.
            int s = 1;
            public_select pselect = new public_select();
            DataView dv = pselect.Getps("Fm_comment", "max(lou) as amount,count(lou) as num", "docid=" + com.docid + "");
            if (dv.Count > 0)
            {
                // max(lou) is null when the count is zero, so this check guards the parse. For
                // example, floors 1, 2 and 5 give num 3 and amount 5, so the result is 6.
                if (int.Parse(dv[0]["num"].ToString()) > 0)
                {
                    s = int.Parse(dv[0]["amount"].ToString()) + 1;
                }
            }
            return s;
        }
        /// <summary>
        /// æ°å¢è¯è®ºæ°æ®
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool CommentAdd(Valmebex.EntityClass.Comments com)
        {
            // docid, lou, support and against are written straight into the statement text as
            // numbers, while the four text values go through parameters. lou is stored as given,
            // and GetLou supplies the next value for a document.
            string str = "insert into Fm_comment(username,content,writetime,docid,ip,lou,support,against) values(@username,@content,@writetime," + com.docid + ",@ip," + com.lou + "," + com.support + "," + com.against + ")";
            System.Data.Common.DbCommand dc = DataAccess.DataAccess.db.GetSqlStringCommand(str);
            // Null text fields are stored as empty strings.
            DataAccess.DataAccess.db.AddInParameter(dc, "@username", DbType.String, com.username ?? "");
            DataAccess.DataAccess.db.AddInParameter(dc, "@content", DbType.String, com.content ?? "");
            // writetime is sent as its ToString text, so the stored form follows the server's
            // current culture.
            DataAccess.DataAccess.db.AddInParameter(dc, "@writetime", DbType.String, com.writetime.ToString());
            DataAccess.DataAccess.db.AddInParameter(dc, "@ip", DbType.String, com.ip ?? "");
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// å é¤è¯è®º
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool CommentDel(Valmebex.EntityClass.Comments com)
        {
            System.Data.Common.DbCommand dc = DataAccess.DataAccess.db.GetSqlStringCommand("delete from Fm_comment where comid=" + com.comid + "");
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        /// <summary>
        /// å é¤å¯¹åºæç« çææè¯è®º
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public bool CommentDelToDoc(Valmebex.EntityClass.Comments com)
        {
            // Removes every comment attached to the document in a single statement.
            System.Data.Common.DbCommand dc = DataAccess.DataAccess.db.GetSqlStringCommand("delete from Fm_comment where docid=" + com.docid + "");
            return DataAccess.DataAccess.GetData.Query(dc);
        }

    }
}

/*
 * Adds, updates and deletes articles. Each article is a main row in Fm_Art and a row of extra
 * attributes in Fm_artk, and the two are matched by art_id. Every method builds a SQL text
 * command, puts integer arguments straight into the string, binds text arguments as named
 * parameters, and returns the bool from GetData.Query. Adding or updating an article takes one
 * call per table, and the class does not tie those calls together. Only the delete method touches
 * both tables.
 */
using System;
using System.Web;
using System.Data;
using System.Data.Common;
using Valmebex.DataAccess;
using Valmebex.EntityClass;
namespace Valmebex.Bussiness
{
    public class sys_art_content
    {
        public sys_art_content()
        {
            
        }
        public bool art_content_add(string title, int cl_id, int so_id, int au_id, int u_id, string content,string img)
        {
            // The insert lists no columns, so the values must follow Fm_Art's column order: title,
            // cl_id, so_id, au_id, u_id, content, add time, the literal 0, then img. For cl_id = 3
            // the text reads "values(@title,3,...".
            string sqlinsert = "insert into Fm_Art values(@title," + cl_id + "," + so_id + "," + au_id + "," + u_id + ",@content,@addtime,0,@img)";
            DbCommand c = DataAccess.DataAccess.db.GetSqlStringCommand(sqlinsert);
            DataAccess.DataAccess.db.AddInParameter(c, "@title", DbType.String, title);
            DataAccess.DataAccess.db.AddInParameter(c, "@content", DbType.String, content);
            // The add time is the current time formatted by DateTime.ToString in the current
            // culture and bound as a string.
            DataAccess.DataAccess.db.AddInParameter(c, "@addtime", DbType.String, System.DateTime.Now.ToString());
            DataAccess.DataAccess.db.AddInParameter(c, "@img", DbType.String, img);
            return DataAccess.DataAccess.GetData.Query(c);
        }
        public bool art_content_kadd(int art_hand, int art_map, int art_flash, int art_commend, int art_top, string art_color, string art_keyword, string art_intro, int art_id)
        {
            // This insert is also positional. art_id comes last, so it must be an id already
            // stored in Fm_Art for the two rows to match.
            string sqlinsert = "insert into Fm_artk values(" + art_hand + "," + art_map + "," + art_flash + "," + art_commend + "," + art_top + ",@art_color,@art_keyword,@art_intro," + art_id + ")";
            DbCommand c = DataAccess.DataAccess.db.GetSqlStringCommand(sqlinsert);
            DataAccess.DataAccess.db.AddInParameter(c, "@art_color", DbType.String, art_color);
            DataAccess.DataAccess.db.AddInParameter(c, "@art_keyword", DbType.String, art_keyword);
            DataAccess.DataAccess.db.AddInParameter(c, "@art_intro", DbType.String, art_intro);
            return DataAccess.DataAccess.GetData.Query(c);
        }
        public bool art_content_update(int art_id, string title, int cl_id, int so_id, int au_id, string content,string img)
        {
            // u_id, the add time and the column set to 0 on insert are left unchanged. The where
            // clause matches on the art_id written into the string.
            string sqlupdate = "update Fm_Art set art_title=@title,cl_id=" + cl_id + ",so_id=" + so_id + ",au_id=" + au_id + ",art_content=@content,art_img=@img where art_id=" + art_id + "";
            DbCommand c = DataAccess.DataAccess.db.GetSqlStringCommand(sqlupdate);
            DataAccess.DataAccess.db.AddInParameter(c, "@title", DbType.String, title);
            DataAccess.DataAccess.db.AddInParameter(c, "@content", DbType.String, content);
            DataAccess.DataAccess.db.AddInParameter(c, "@img", DbType.String, img);
            return DataAccess.DataAccess.GetData.Query(c);
        }
        public bool art_content_kupdate(int art_hand, int art_map, int art_flash, int art_commend, int art_top, string art_color, string art_keyword, string art_intro, int art_id)
        {
            // Updates the Fm_artk row that has the same art_id. If no such row exists, this
            // statement changes nothing.
            string sqlupdate = "update Fm_artk set art_hand=" + art_hand + ",art_map=" + art_map + ",art_flash=" + art_flash + ",art_commend=" + art_commend + ",art_top=" + art_top + ",art_color=@art_color,art_keyword=@art_keyword,art_intro=@art_intro where art_id=" + art_id + "";
            DbCommand c = DataAccess.DataAccess.db.GetSqlStringCommand(sqlupdate);
            DataAccess.DataAccess.db.AddInParameter(c, "@art_color", DbType.String, art_color);
            DataAccess.DataAccess.db.AddInParameter(c, "@art_keyword", DbType.String, art_keyword);
            DataAccess.DataAccess.db.AddInParameter(c, "@art_intro", DbType.String, art_intro);
            return DataAccess.DataAccess.GetData.Query(c);
        }
        public bool art_content_del(int art_id)
        {
            string sqldelete = "delete from Fm_Art where art_id=" + art_id + "";
            DbCommand c = DataAccess.DataAccess.db.GetSqlStringCommand(sqldelete);
            // Fm_artk is cleared only after the Fm_Art delete reports success. If that delete
            // fails, false is returned and Fm_artk is left as it is.
            if (DataAccess.DataAccess.GetData.Query(c))
            {
                string delk = "delete from Fm_artk where art_id=" + art_id + "";
                DbCommand ck = DataAccess.DataAccess.db.GetSqlStringCommand(delk);
                // The result from here reflects only the second delete.
                return DataAccess.DataAccess.GetData.Query(ck);
            }
            else 
            { return false; 
            }
           
        }
    }
}

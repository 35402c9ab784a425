/*
 * Stores file-sharing records in the Fm_file table. Each public method builds SQL text with named
 * placeholders and gets a command for it from the static DataAccess.DataAccess.db. It binds values
 * from a File entity through AddParameter, then passes the command to
 * DataAccess.DataAccess.GetData.Query and returns that bool unchanged. Insert writes every column
 * except Fid, update rewrites the same columns for the row matching Fid, and delete uses Fid
 * alone.
 */
using Valmebex.EntityClass;
using Valmebex.DataAccess;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// Files 的摘要说明
    /// </summary>
      public class Files
    {
        #region 添加数据
        /// <summary>
        /// 添加数据
        /// </summary>
        public bool ADD(Valmebex.EntityClass.File File)
        {
            // Fid is not in the column list, so the insert never sets it; the thirteen
            // placeholders match the thirteen AddParameter calls below in name and order.
            string cmdString = "insert into Fm_file(Uid,Title,Tags,FileSize,Filetype,Sharetime,Downloads,Sharetype,Shareurl,Intro,Path,Points,Thumbnail) values" +
                "(@Uid,@Title,@Tags,@FileSize,@Filetype,@Sharetime,@Downloads,@Sharetype,@Shareurl,@Intro,@Path,@Points,@Thumbnail)";
            DbCommand dbCommandWrapper = DataAccess.DataAccess.db.GetSqlStringCommand(cmdString);
            AddParameter(dbCommandWrapper, "@Uid", File.Uid);
            AddParameter(dbCommandWrapper, "@Title", File.Title);
            AddParameter(dbCommandWrapper, "@Tags", File.Tags);
            AddParameter(dbCommandWrapper, "@FileSize", File.FileSize);
            AddParameter(dbCommandWrapper, "@Filetype", File.Filetype);
            // Only the date part is stored: ToShortDateString drops the time of day and formats
            // with the current culture, so the text sent to the column follows that culture's
            // short date pattern.
            AddParameter(dbCommandWrapper, "@Sharetime", File.Sharetime.ToShortDateString());
            AddParameter(dbCommandWrapper, "@Downloads", File.downloads);
            AddParameter(dbCommandWrapper, "@Sharetype", File.Sharetype);
            AddParameter(dbCommandWrapper, "@Shareurl", File.Shareurl);
            AddParameter(dbCommandWrapper, "@Intro", File.Intro);
            AddParameter(dbCommandWrapper, "@Path", File.Path);
            AddParameter(dbCommandWrapper, "@Points", File.Points);
            AddParameter(dbCommandWrapper, "@Thumbnail", File.thumbnail);
            return DataAccess.DataAccess.GetData.Query<DbCommand>(dbCommandWrapper);


        }
        #endregion


        #region 修改数据
        /// <summary>
        /// 修改数据
        /// </summary>
        public bool Update(Valmebex.EntityClass.File File)
        {
            // Every column listed for the insert is overwritten, so a field left unset on the
            // entity replaces the stored value rather than being skipped.
            string cmdString = "update Fm_file set Uid=@Uid,Title=@Title,Tags=@Tags,FileSize=@FileSize,Filetype=@Filetype,Sharetime=@Sharetime,Downloads=@Downloads,Sharetype=@Sharetype,Shareurl=@Shareurl,Intro=@Intro,Path=@Path,Points=@Points,Thumbnail=@Thumbnail"
                               + " where Fid=@Fid";
            DbCommand dbCommandWrapper = DataAccess.DataAccess.db.GetSqlStringCommand(cmdString);
            AddParameter(dbCommandWrapper, "@Uid", File.Uid);
            AddParameter(dbCommandWrapper, "@Title", File.Title);
            AddParameter(dbCommandWrapper, "@Tags", File.Tags);
            AddParameter(dbCommandWrapper, "@FileSize", File.FileSize);
            AddParameter(dbCommandWrapper, "@Filetype", File.Filetype);
            AddParameter(dbCommandWrapper, "@Sharetime", File.Sharetime.ToShortDateString());
            AddParameter(dbCommandWrapper, "@Downloads", File.downloads);
            AddParameter(dbCommandWrapper, "@Sharetype", File.Sharetype);
            AddParameter(dbCommandWrapper, "@Shareurl", File.Shareurl);
            AddParameter(dbCommandWrapper, "@Intro", File.Intro);
            AddParameter(dbCommandWrapper, "@Path", File.Path);
            AddParameter(dbCommandWrapper, "@Points", File.Points);
            AddParameter(dbCommandWrapper, "@Thumbnail", File.thumbnail);
            // Fid is bound last, matching its place at the end of the SQL text, so parameter names
            // and positions agree.
            AddParameter(dbCommandWrapper, "@Fid", File.Fid);
            return DataAccess.DataAccess.GetData.Query<DbCommand>(dbCommandWrapper);


        }
        #endregion


        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        public bool Delete(Valmebex.EntityClass.File File)
        {
            string cmdString = "delete from Fm_file where Fid=@Fid";
            DbCommand dbCommandWrapper = DataAccess.DataAccess.db.GetSqlStringCommand(cmdString);
            // Only Fid is read from the entity; all other properties are ignored.
            AddParameter(dbCommandWrapper, "@Fid", File.Fid);
            return DataAccess.DataAccess.GetData.Query<DbCommand>(dbCommandWrapper);


        }
        #endregion

        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is replaced by an empty string rather than a database null, so a File
            // whose Title is null is written with '' as its Title.
            parameter.Value = value ?? string.Empty;
            command.Parameters.Add(parameter);
        }

    }
}

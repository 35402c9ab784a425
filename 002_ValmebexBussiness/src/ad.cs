/*
 * Writes advertisements and advertisement categories to the database through stored procedures.
 * Each method gets a command from the shared DataAccess.DataAccess.db object and binds one
 * parameter per entity field by name. It then passes the command to
 * DataAccess.DataAccess.GetData.Query and returns that bool unchanged. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Data;
using Valmebex.DataAccess;
using System.Data.Common;
using Valmebex.EntityClass;

namespace Valmebex.Bussiness
{
    public class ad
    {
        #region 更新广告
        /// <summary>
        /// 更新广告
        /// </summary>
        public bool Update(Valmebex.EntityClass.ad ad)
        {
            //定义一个DbCommand对象（存储过程的名称）
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_ad_Update");
            //往参数存储过程中添加参数
            DataAccess.DataAccess.db.AddInParameter(dc, "@adid", DbType.Int32, ad.adid);
            // Unlike ADD, @adid is bound here as an input, so the entity's existing id goes to
            // Fm_ad_Update along with every other field. The parameter names must match those the
            // procedure declares.
            DataAccess.DataAccess.db.AddInParameter(dc, "@adletter", DbType.String, ad.adletter);
            DataAccess.DataAccess.db.AddInParameter(dc, "@adpic", DbType.String, ad.adpic);
            DataAccess.DataAccess.db.AddInParameter(dc, "@adjs", DbType.String, ad.adjs);
            DataAccess.DataAccess.db.AddInParameter(dc, "@adurl", DbType.String, ad.adurl);
            // @acid is the same field that the category methods below bind as their id parameter.
            DataAccess.DataAccess.db.AddInParameter(dc, "@acid", DbType.Int32, ad.acid);
            //执行存储过程
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

        #region 添加广告
        /// <summary>
        /// 添加广告
        /// </summary>
        public bool ADD(Valmebex.EntityClass.ad ad)
        {
            //定义一个DbCommand对象（存储过程的名称）
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_ad_ADD");
            //往参数存储过程中添加参数
            DataAccess.DataAccess.db.AddOutParameter(dc, "@adid", DbType.Int32, ad.adid);
            // @adid above is declared as an output parameter, and this method never reads it back.
            // The caller's ad.adid therefore keeps its value, and only the success flag from Query
            // is returned.
            DataAccess.DataAccess.db.AddInParameter(dc, "@adletter", DbType.String, ad.adletter);
            DataAccess.DataAccess.db.AddInParameter(dc, "@adpic", DbType.String, ad.adpic);
            DataAccess.DataAccess.db.AddInParameter(dc, "@adjs", DbType.String, ad.adjs);
            DataAccess.DataAccess.db.AddInParameter(dc, "@adurl", DbType.String, ad.adurl);
            DataAccess.DataAccess.db.AddInParameter(dc, "@acid", DbType.Int32, ad.acid);
            //执行存储过程
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

        #region 更新广告分类
        /// <summary>
        /// 更新广告分类
        /// </summary>
        public bool Update(Valmebex.EntityClass.adclass ac)
        {
            //定义一个DbCommand对象（存储过程的名称）
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_adclass_Update");
            //往参数存储过程中添加参数
            DataAccess.DataAccess.db.AddInParameter(dc, "@acid", DbType.Int32, ac.acid);
            // Only the name and intro are sent with @acid. No other category field is bound.
            DataAccess.DataAccess.db.AddInParameter(dc, "@acname", DbType.String, ac.acname);
            DataAccess.DataAccess.db.AddInParameter(dc, "@acintro", DbType.String, ac.acintro);
            //执行存储过程
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion

        #region 添加广告分类
        /// <summary>
        /// 添加广告分类
        /// </summary>
        public bool ADD(Valmebex.EntityClass.adclass ac)
        {
            //定义一个DbCommand对象（存储过程的名称）
            DbCommand dc = DataAccess.DataAccess.db.GetStoredProcCommand("Fm_adclass_ADD");
            //往参数存储过程中添加参数
            DataAccess.DataAccess.db.AddOutParameter(dc, "@acid", DbType.Int32, ac.acid);
            // As in the advertisement ADD, @acid is declared as output and is not read back after
            // Query runs.
            DataAccess.DataAccess.db.AddInParameter(dc, "@acname", DbType.String, ac.acname);
            DataAccess.DataAccess.db.AddInParameter(dc, "@acintro", DbType.String, ac.acintro);
            //执行存储过程
            return DataAccess.DataAccess.GetData.Query(dc);
        }
        #endregion
    }
}

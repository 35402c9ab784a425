/*
 * Maps document entities onto stored procedures for a main document table and its article side
 * table. Each method creates a command from DataAccess.db, binds one typed parameter per entity
 * field and runs it through GetData.Query. model_main_add is the only method that reads a value
 * back: the new docid from an output parameter. The article add, update and delete methods send
 * docid as an input key. Nothing is cached, so each call stands alone.
 */
using System;
using System.Data;
using Valmebex.DataAccess;
using System.Data.SqlClient;
using Valmebex.EntityClass;
using System.Data.Common;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// Holds no fields, so an instance carries nothing from one call to the next.
    /// </summary>
    public class model_main
    {
        /// <summary>
        /// 附加表更新
        /// </summary>
        /// <param name="article"></param>
        /// <returns></returns>
        public bool model_article_update(model_article article)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_model_article_Update");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, article.docid是变量数据
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@docid", DbType.Int32, article.docid);
            // Null strings go straight to AddInParameter here; sys_webset's AddValue, by contrast,
            // swaps them for an empty string.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@content", DbType.String, article.content);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@author", DbType.String, article.author);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@source", DbType.String, article.source);
            // The bool from Query is passed through unchanged, so the caller decides what a false
            // result means.
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 附加表增加
        /// </summary>
        /// <param name="article"></param>
        /// <returns></returns>
        public bool model_article_add(model_article article)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_model_article_ADD");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, article.docid是变量数据
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@docid", DbType.Int32, article.docid);
            // docid is an input here, so the caller must already hold one; in this class,
            // model_main_add is the method that produces it.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@content", DbType.String, article.content);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@author", DbType.String, article.author);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@source", DbType.String, article.source);
            // This sends the same four fields as model_article_update, so a new article field has
            // to be bound in both methods and declared in both procedures.
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 主库增加,增加了返回ID
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int model_main_add(Valmebex.EntityClass.model_main model)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_model_main_ADD");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, model.docid是变量数据
            DataAccess.DataAccess.db.AddOutParameter(db_Comm, "@docid", DbType.Int32, model.docid);
            // @docid above is declared as an output, so the procedure writes the new id into it
            // rather than reading one from the entity.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@colid", DbType.Int32, model.colid);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@title", DbType.String, model.title);
            // The flags head, map, flash, commend and bold are bound as DbType.Boolean, in the
            // same order that model_main_update uses.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@head", DbType.Boolean, model.head);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@map", DbType.Boolean, model.map);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@flash", DbType.Boolean, model.flash);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@commend", DbType.Boolean, model.commend);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@bold", DbType.Boolean, model.bold);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@writertime", DbType.DateTime, model.writertime);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@username", DbType.String, model.username);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@click", DbType.Int32, model.click);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@audit", DbType.Boolean, model.audit);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@comment", DbType.Boolean, model.comment);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@color", DbType.String, model.color);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@keyword", DbType.String, model.keyword);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@intro", DbType.String, model.intro);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@html", DbType.Boolean, model.html);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@topclick", DbType.Int32, model.topclick);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@tread", DbType.Int32, model.tread);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@thumbnail", DbType.String, model.thumbnail);
           //读取AddOutParameter()的参数值，赋给model.docid后返回
            DataAccess.DataAccess.GetData.Query(db_Comm);
            // Query must run before this read, because the output is only filled by executing the
            // command; its bool is discarded. The value passes through ToString and int.Parse, so
            // a DBNull output gives an empty string and int.Parse throws. For example, if the
            // procedure sets @docid to 57, then model.docid becomes 57.
            model.docid = int.Parse(db_Comm.Parameters["@docid"].Value.ToString());
            // The entity is updated in place as well, so the caller's model object carries the new
            // id along with the return value.
            return model.docid;
        }
        /// <summary>
        /// 主库更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool model_main_update(Valmebex.EntityClass.model_main model)
        {
            //调用Class DataAccess的db.GetStoredProcCommand方法执行存储过程
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_model_main_Update");
            //往db_Comm注入参数, DbType属于数据类型 DbType.Int32是整数, model.docid是变量数据
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@docid", DbType.Int32, model.docid);
            // In the update, @docid above is an input that picks the row. Every field is sent, so
            // the procedure receives the entity's default for any field the caller left unset.
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@colid", DbType.Int32, model.colid);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@title", DbType.String, model.title);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@head", DbType.Boolean, model.head);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@map", DbType.Boolean, model.map);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@flash", DbType.Boolean, model.flash);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@commend", DbType.Boolean, model.commend);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@bold", DbType.Boolean, model.bold);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@writertime", DbType.DateTime, model.writertime);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@username", DbType.String, model.username);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@click", DbType.Int32, model.click);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@audit", DbType.Boolean, model.audit);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@comment", DbType.Boolean, model.comment);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@color", DbType.String, model.color);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@keyword", DbType.String, model.keyword);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@intro", DbType.String, model.intro);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@html", DbType.Boolean, model.html);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@topclick", DbType.Int32, model.topclick);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@tread", DbType.Int32, model.tread);
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@thumbnail", DbType.String, model.thumbnail);
            // This binds the same 19 fields as model_main_add, so a new main-table field must be
            // added to both methods and to both procedures.
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
        /// <summary>
        /// 主库删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool model_main_del(Valmebex.EntityClass.model_main model)
        {
            // The delete reads only docid from the model; no article method is called, so any
            // effect on the side table is left to the procedure.
            DbCommand db_Comm = DataAccess.DataAccess.db.GetStoredProcCommand("Query_Fm_model_main_Delete");
            DataAccess.DataAccess.db.AddInParameter(db_Comm, "@docid", DbType.Int32, model.docid);
            return DataAccess.DataAccess.GetData.Query(db_Comm);
        }
    }
}

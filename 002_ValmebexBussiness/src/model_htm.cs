/*
 * Removes the generated files of one document and then its Fm_model_htm records. It reads the
 * column folder from Fm_model_view, maps it to a disk path and deletes each listed file that
 * exists. Only after the files are removed does it delete the rows.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ATL.IO;
using Valmebex.Bussiness;

namespace Valmebex.Bussiness
{
    public class model_htm : System.Web.UI.Page
    {
        //删除指定ID的所有生成文件
        public bool Document_del(int docid)
        {
            IOStream io = new IOStream();
            //实例public_select类型
            public_select ps = new public_select();
            //通过public_select的Getps方法查询指定Table和约束条件
            DataView dw = ps.Getps("Fm_model_view", "cl_path", "docid=" + docid + "");
            DataView htm = ps.Getps("Fm_model_htm", "*", "docid=" + docid + "");
            // Row 0 must exist, so a docid with no Fm_model_view row throws here; for example,
            // cl_path news maps ../news/ to a folder on disk.
            string path = Server.MapPath("../" + dw[0]["cl_path"].ToString() + "/");
            foreach (DataRow de in htm.Table.Rows)
            {
                //判断文件在该目录下是否存在
                bool existence = System.IO.File.Exists(path + de["path"].ToString());
                // Files already gone are skipped, so the records below are still removed.
                if (existence == true)
                {
                    //存在则删除该文件
                    io.DeleteFile(path + de["path"].ToString());
                }
            }
            //再删除数据库中有关该ID的字段
            ps.Queryps("delete from Fm_model_htm where docid=" + docid + "");
            // The method returns true whenever it reaches this point, whatever Queryps reported.
            return true;
        }
    }
}

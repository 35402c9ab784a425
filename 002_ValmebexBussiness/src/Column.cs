/*
 * Answers questions about the column tree for pages: whether a column is flagged for documents,
 * deleting a column with its descendants and their folders, and filling a list control with the
 * whole tree. Each method queries the Fm_column table through public_select.Getps, passing a
 * column list and a filter. The tree is encoded in cl_parent: a top-level column has a
 * two-character code, and each child extends its parent's code by two characters. Delete and the
 * binding methods both rely on that prefix rule, and all three treat cl_attribute values 1 and 2
 * specially.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.IO;



namespace Valmebex.Bussiness
{   
    /// <summary>
    /// æ é¡µç¸å³æä½
    /// </summary>
    public class Column : Page
    {
        /// <summary>
        /// Returns true only when the column's cl_attribute is neither 1 nor 2 and its cl_tg flag
        /// is true. For example, attribute 0 with cl_tg True gives true, while attribute 1 gives
        /// false whatever cl_tg holds.
        /// </summary>
        public bool Doc(int cid)
        {
            public_select pselect = new public_select();
            // Reads the row for cid. dv[0] throws if no column has that id, and the Parse calls
            // throw on non-numeric or non-boolean text, so callers must pass an existing id.
            DataView dv = pselect.Getps("Fm_column", "cl_id,cl_attribute,cl_tg", "cl_id="+ cid);
            int cl_attribute =Int32.Parse(dv[0]["cl_attribute"].ToString());
            bool cl_tg=bool.Parse(dv[0]["cl_tg"].ToString().ToLower());
            switch (cl_attribute)
            {  
                case 2:
                    return false;
                case 1:
                    return false;
            }
            if (cl_tg == false)
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// ç®å½å é¤
        /// </summary>
        /// <param name="cid"></param>
        public void Delete(int cid)
        {
            sys_column scolumn = new sys_column();
            public_select pselect = new public_select();
            DataView dv = pselect.Getps("Fm_column", "cl_parent,cl_path,cl_attribute", "cl_id=" + cid + "");
            // The second query matches every row whose cl_parent starts with the target's code,
            // which takes in the target itself and all its descendants. For example, code 01
            // matches 01, 0103 and 010305.
            DataView d = pselect.Getps("Fm_column", "cl_id,cl_path,cl_attribute", "cl_parent like '" + dv[0]["cl_parent"].ToString() + "%'");
            // Folder paths in cl_path are resolved relative to the parent of the current request's
            // directory.
            string path=Server.MapPath(@"../");
            // Columns with attribute 2 have no folder removed; for other columns the folder is
            // deleted recursively with its contents.
            if ( Int32.Parse(dv[0]["cl_attribute"].ToString())!=2)
            {//å é¤æ¬èº«ç®å½
                DirectoryInfo nwdi = new DirectoryInfo(path + dv[0]["cl_path"].ToString());
                if (nwdi.Exists)
                    nwdi.Delete(true);
            }
             
            // One entity is reused for every row, and only cl_id changes before each Column_del
            // call.
            Valmebex.EntityClass.Column column = new Valmebex.EntityClass.Column();
            for (int i = 0; i < d.Count; i++)
            {
                column.cl_id = Int32.Parse(d[i]["cl_id"].ToString());//å é¤ç®å½ID
                // A folder is removed only after its record delete reports success, so a failed
                // delete leaves that folder in place. The Exists check skips folders that are
                // already gone, such as the target's folder removed above.
                if (scolumn.Column_del(column))
                {
                    if (Int32.Parse(d[i]["cl_attribute"].ToString()) != 2)
                    {
                        //å é¤å­ç®å½
                        DirectoryInfo nwdi = new DirectoryInfo(path + d[i]["cl_path"].ToString());
                        if (nwdi.Exists)
                            nwdi.Delete(true);
                    }
                }
            }
        }
        /// <summary>
        /// è·åæ é¡µå­ç®å½ç»æ
        /// </summary>
        /// <param name="Controls"></param>
        /// <returns></returns>
        public  ListControl GetColumns(ListControl Controls)
        {
            // Appends to the control's existing items and returns the same instance that was
            // passed in.
            ColumnBind(Controls);
            return Controls;
        }
        private void ColumnBind(ListControl items)
        {
            public_select pselect = new public_select();
            // The empty filter loads all columns once, and the same rows are reused for every
            // recursive pass.
            DataView dv = pselect.Getps("Fm_column", "cl_id,cl_name,cl_parent,cl_attribute,cl_options", "");
            foreach (DataRow dr in dv.Table.Rows)
            {
                // Two-character codes are the roots. Each root is added and then immediately
                // followed by its subtree, which gives depth-first order.
                if (dr["cl_parent"].ToString().Length == 2)
                {
                    ListItem item = new ListItem();
                    item.Text = dr["cl_name"].ToString();
                    item.Value = dr["cl_id"].ToString();
                    int st = int.Parse(dr["cl_attribute"].ToString());
                    // Attribute 2 is shown in red and 1 in green; other values get no style.
                    if (st == 2)
                        item.Attributes.Add("style", "color:red");
                    else if (st == 1)
                        item.Attributes.Add("style", "color:green");
                    items.Items.Add(item);
                    SubColumnBind(dv, dr["cl_parent"].ToString(), items);
                }
            }
        }

        private void SubColumnBind(DataView dv, String parent, ListControl items)
        {
            foreach (DataRow dr in dv.Table.Rows)
            {
                // Matches direct children only: the code must be exactly two characters longer and
                // start with parent. For example, parent 01 matches 0103 but not 010305 or 0203.
                if ((dr["cl_parent"].ToString().Length == (parent.Length + 2)) && (dr["cl_parent"].ToString().Substring(0, parent.Length) == parent))
                {
                    String tab = "";
                    // The indent is one non-breaking space per two code characters, so 0103 gets
                    // two and 010305 gets three. HtmlDecode yields the actual character rather
                    // than the entity text, so the list renders a space and not a literal &nbsp;.
                    for (int j = 1; j <= dr["cl_parent"].ToString().Length / 2; j++)
                    {
                        tab += Page.Server.HtmlDecode("&nbsp;").ToString();
                    }
                    ListItem item = new ListItem();
                    item.Text = tab + "├" + dr["cl_name"].ToString();
                    item.Value = dr["cl_id"].ToString();
                    int st = int.Parse(dr["cl_attribute"].ToString());
                    if (st == 2)
                        item.Attributes.Add("style", "color:red");
                    else if (st == 1)
                        item.Attributes.Add("style", "color:green");
                    items.Items.Add(item);

                    // Recursion stops at a node with no children. Each level scans every row, so
                    // cost grows with the number of rows times the number of nodes.
                    SubColumnBind(dv, dr["cl_parent"].ToString(), items);
                }
            }
        }
    
    }
}

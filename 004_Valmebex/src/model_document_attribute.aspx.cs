/*
 * Shows the head, map, flash and commend flags of the Fm_model_main rows whose docids arrive in
 * the items query string, one repeater row each, and saves the checkbox states back. Page_Load
 * fetches each row into a local table, binds Repeater1, then matches each rendered item to its
 * table row through the text of its docid element to tick the boxes. ImageButton1_Click walks the
 * same repeater and issues one update per item. Both methods rely on CheckBoxList_Att holding at
 * least four items in the order head, map, flash, commend.
 */
using System;
    using System.Data;
using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Valmebex.Bussiness;
public partial class admin_model_document_attribute : BasePage
    {
        #region 页面load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                StringBuilder sb = new StringBuilder();
                // Without an items value the repeater is never bound and the page shows no rows.
                if (Request.QueryString["items"] != null)
                {
                    Valmebex.Bussiness.public_select ps = new Valmebex.Bussiness.public_select();
                    DataTable dt = new DataTable();
                    DataColumn dc_head = new DataColumn();
                    dc_head.ColumnName = "head";
                    dt.Columns.Add(dc_head);
                    DataColumn dc_map = new DataColumn();
                    dc_map.ColumnName = "map";
                    dt.Columns.Add(dc_map);
                    DataColumn dc_flash = new DataColumn();
                    dc_flash.ColumnName = "flash";
                    dt.Columns.Add(dc_flash);
                    DataColumn dc_commend = new DataColumn();
                    dc_commend.ColumnName = "commend";
                    dt.Columns.Add(dc_commend);
                    DataColumn dc_docid = new DataColumn();
                    dc_docid.ColumnName = "docid";
                    dt.Columns.Add(dc_docid);

                    string items = Request.QueryString["items"].ToString();
                    // The last character is dropped, so items is expected to end with a comma:
                    // "3,7," becomes "3,7" and splits into 3 and 7. An empty value makes Substring
                    // throw.
                    string itemarray = items.Substring(0, items.Length - 1);
                    string[] item = itemarray.Split(',');
                    DataView dv = new DataView();
                    for (int i = 0; i < item.Length; i++)
                    {
                        int docid;
                        // Pieces that are not integers, such as the empty piece from ",,", are
                        // skipped rather than queried.
                        if (!int.TryParse(item[i], out docid))
                        {
                            continue;
                        }
                        DataRow dr_head = dt.NewRow();
                        // A docid with no matching row makes dv[0] throw, so each listed id must
                        // exist.
                        dv = ps.Getps("Fm_model_main", @"docid,head,map,flash,commend", @"docid=" + docid);
                        dr_head["head"] = dv[0]["head"].ToString();
                        dr_head["map"] = dv[0]["map"].ToString();
                        dr_head["flash"] = dv[0]["flash"].ToString();
                        dr_head["commend"] = dv[0]["commend"].ToString();
                        dr_head["docid"] = dv[0]["docid"].ToString();
                        dt.Rows.Add(dr_head);
                    }
                    Repeater1.DataSource = dt;
                    Repeater1.DataBind();
                    foreach (RepeaterItem ri in Repeater1.Items)
                    {
                        CheckBoxList cbl = ri.FindControl(@"CheckBoxList_Att") as CheckBoxList;
                        HtmlContainerControl hgc = ri.FindControl(@"docid") as HtmlContainerControl;
                        // Each repeater item is compared with every table row, and the row whose
                        // docid equals the item's docid text sets its boxes, so a duplicated id in
                        // items sets the same boxes twice.
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["docid"].ToString() == hgc.InnerText)
                            {
                                // bool.Parse needs the stored text to read True or False, and any
                                // other text throws FormatException.
                                cbl.Items[0].Selected = bool.Parse(dr["head"].ToString());
                                cbl.Items[1].Selected = bool.Parse(dr["map"].ToString());
                                cbl.Items[2].Selected = bool.Parse(dr["flash"].ToString());
                                cbl.Items[3].Selected = bool.Parse(dr["commend"].ToString());
                            }
                        }
                    }
                }

            }
        }
        #endregion
        #region 保存操作
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            Valmebex.Bussiness.public_select ps = new public_select();
            // Each repeater item becomes one update, so an unchecked box writes 0 for that flag
            // rather than leaving it unchanged.
            foreach (RepeaterItem ri in Repeater1.Items)
            {
                int head = 0;
                int map = 0;
                int flash = 0;
                int commend = 0;
                CheckBoxList cbl = ri.FindControl(@"CheckBoxList_Att") as CheckBoxList;
                HtmlContainerControl hgc = ri.FindControl(@"docid") as HtmlContainerControl;
                if (cbl.Items[0].Selected == true)
                {
                    head = 1;
                }
                if (cbl.Items[1].Selected == true)
                {
                    map = 1;
                }
                if (cbl.Items[2].Selected == true)
                {
                    flash = 1;
                }
                if (cbl.Items[3].Selected == true)
                {
                    commend = 1;
                }
                // docid comes from the rendered element's text, which Page_Load filled from the
                // query, and the four flags are only ever 0 or 1.
                ps.Queryps(@"update Fm_model_main set head=" + head + ",map=" + map + ",flash=" + flash + ",commend=" + commend + " where docid=" + hgc.InnerText + "");
            }
            // Passing false lets the current request finish instead of ending it at the redirect.
            Response.Redirect(@"Erro.aspx?eid=所选文章属性保存成功!&url=model_document.aspx",false);
        }
        #endregion
    }

/*
 * Generates static article pages for chosen columns. ColumnBind fills Column_List and puts an
 * all-columns item with value 0 first. Button1_Click reads every column once and then takes one of
 * three paths. It writes content for all columns, or for each selected column alone, or, when
 * Radio_Parent is not 0, for each selected column plus every column whose cl_parent code starts
 * with its code. WriteContent finds the column's Fm_model_main documents with html=1 and passes
 * each docid to HtmlWrite.WriteContent, optionally limited by txtcount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ATL.IO;
using Valmebex.Tags;
using Valmebex.Bussiness;
using Valmebex.EntityClass;
public partial class admin_htm_article : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ColumnBind();
        }
    }


    private void ColumnBind()
    {
        Valmebex.Bussiness.Column col = new Valmebex.Bussiness.Column();
        col.GetColumns(Column_List);

        ListItem li = new ListItem();
        li.Text = "所有栏目";
        li.Value = "0";

        // The extra item is inserted after GetColumns fills the list, so it sits at index 0.
        Column_List.Items.Insert(0, li);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Valmebex.Bussiness.public_select psselect=new public_select();
        DataView dv = psselect.Getps("Fm_column", "cl_id,cl_name,cl_parent", "");
        bool All=false;
        // If the value-0 item is selected, every other selection is ignored.
        foreach (ListItem li in Column_List.Items)
        {
            if (li.Selected)
            {
                if (li.Value == "0")
                {
                    All = true;
                }
            }
        }

        if (All)
        {
            foreach (DataRow row in dv.Table.Rows)
            {
                WriteContent(row);
            }
        }
        else
        {
            foreach (ListItem li in Column_List.Items)
            {
                if (li.Selected)
                {
                    foreach (DataRow row in dv.Table.Rows)
                    {
                        if (row["cl_id"].ToString() == li.Value)
                        {
                            if (Radio_Parent.SelectedValue == "0")
                            {
                                WriteContent(row);
                            }
                            else
                            {
                                string parent = row["cl_parent"].ToString();
                                foreach (DataRow dr in dv.Table.Rows)
                                {
                                    // The length check keeps Substring from throwing on shorter
                                    // codes. The prefix match also includes the column itself:
                                    // prefix "01" matches "01", "0101" and "010203".
                                    if (dr["cl_parent"].ToString().Length >= parent.Length)
                                    {
                                        if (dr["cl_parent"].ToString().Substring(0, parent.Length) == parent)
                                        {
                                            WriteContent(dr);
                                        }
                                    }
                                }

                            }

                        }
                    }
                }
            }
        }

        Lab_info.Text = "系统提示:内容页生成成功!!!";

        // Clearing before rebinding stops the list from doubling and resets the selections.
        Column_List.Items.Clear();

        ColumnBind();
    }

    private void WriteContent(DataRow row)
    {
        Valmebex.Bussiness.public_select psselect=new public_select();
        Tags_sql sql=new Tags_sql();

        int colid = int.Parse(row["cl_id"].ToString());

        DataView dv = psselect.Getps("Fm_model_main", "docid", "colid=" + colid + " and html=1");

        HtmlWrite HW = new HtmlWrite();

        int i = 1;
        foreach (DataRow roww in dv.Table.Rows)
        {
            // When Radio_All is "1", at most txtcount documents are written. With a count of 3, i
            // reaches 4 on the fourth row and the loop stops. txtcount is parsed again on each
            // pass.
            if (Radio_All.SelectedValue == "1")
            {
                if (i > int.Parse(txtcount.Text))
                {
                    break;
                }

            }

            HW.WriteContent(int.Parse(roww["docid"].ToString()));

            i++;
        }
    }
}

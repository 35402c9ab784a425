/*
 * Builds a TreeView of article columns from Fm_column. Nesting comes from each column's cl_parent
 * code: a code of length 2 is top level, and each deeper level adds two characters to its parent's
 * code. TreeRootNode reads all columns once, and TreeChildNode recurses over that same DataView to
 * attach descendants. Selecting a node dispatches on RadioSelect to add, edit, delete or open the
 * article form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valmebex.Bussiness;
using Valmebex.EntityClass;
public partial class admin_art_column_tree : Valmebex.Bussiness.BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            TreeNode root = new TreeNode();
            // Value "0" marks the root, which the selection handler skips.
            root.Value = "0";
            root.Text = "查看栏目";
            root.Expanded = false;
            TreeRootNode(root);

            ColumnTree.Nodes.Add(root);
        }
    }

    private void TreeRootNode(TreeNode root)
    {
        Valmebex.Bussiness.public_select psselect=new public_select();

        DataView dv = psselect.Getps("Fm_column", "cl_id,cl_name,cl_parent,cl_attribute,cl_options", "");
        foreach (DataRow row in dv.Table.Rows)
        {
            if (row["cl_parent"].ToString().Length == 2)
            {
                TreeNode node = new TreeNode();
                node.Text = row["cl_name"].ToString();
                node.Value = row["cl_id"].ToString();

                node.Expanded = false;
                // This row's own cl_parent code is passed as the prefix for finding its children.
                TreeChildNode(dv, row["cl_parent"].ToString(), node);
                root.ChildNodes.Add(node);
            }
        }
    }

    private void TreeChildNode(DataView dv, string parent, TreeNode node)
    {
        foreach (DataRow row in dv.Table.Rows)
        {
            // A child's code is exactly two characters longer than the parent's and starts with
            // it. For example, parent "01" gets "0101" and "0102". "010101" is left for the
            // recursive call under "0101", and "0201" is not matched at all.
            if (row["cl_parent"].ToString().Length == parent.Length + 2)
            {
                if (row["cl_parent"].ToString().Substring(0, parent.Length) == parent)
                {
                    TreeNode child = new TreeNode();
                    child.Expanded = false;

                    child.Text = row["cl_name"].ToString();
                    child.Value = row["cl_id"].ToString();
                    node.ChildNodes.Add(child);
                    TreeChildNode(dv, row["cl_parent"].ToString(), child);
                }
            }
        }


    }
    protected void ColumnTree_SelectedNodeChanged(object sender, EventArgs e)
    {
        TreeView treeview = sender as TreeView;

        int id = int.Parse(treeview.SelectedNode.Value);

        // Clicking the root node, whose value is 0, does nothing.
        if (id != 0)
        {
            int ridio = int.Parse(RadioSelect.SelectedValue);

            if (ridio == 0)//添加栏目
            {
                Response.Redirect("art_column_add.aspx?cl_id=" + id + "");
            }
            else if (ridio == 1)//编辑栏目
            {
                Response.Redirect("art_column_edit.aspx?cl_id=" + id + "");
            }
            else if (ridio == 2)//删除栏目
            {
                Valmebex.Bussiness.Column column = new Valmebex.Bussiness.Column();

                Response.Write(treeview.SelectedNode.Value);

                column.Delete(id);

                Response.Redirect("Erro.aspx?eid=该栏目以及其子栏目删除成功!&url=art_column_tree.aspx",true);
            }
            else
            {
                // Any RadioSelect value other than 0, 1 or 2 opens the article form for this
                // column.
                Response.Redirect("model_article_add.aspx?cl_id=" + id + "");
            }
        }
    }
}

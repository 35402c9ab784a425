/*
 * Moves name/value settings between an XML file and a DataTable. Each child element under a chosen
 * node carries name and value attributes and becomes a string column. Table_Create builds empty
 * columns, Xml_Reader also adds one row of values, and Xml_Update writes a row back into the value
 * attributes and saves the file. All three load the file afresh through Create_doc.
 */
using System.Xml;
using System.Data;


namespace Valmebex.Bussiness
{
    /// <summary>
    /// è§£æXMLè·åå¯¹åºå¼
    /// </summary>
    public class Xml_work
    {
        public Xml_work()
        { }

        #region XMLç¸å³
        /// <summary>
        /// å è½½webconfigä¹xmlå®ä¾åXmlDataDocumentç±»
        /// </summary>
        /// <param name="xml_path"></param>
        /// <returns></returns>
        public XmlDataDocument Create_doc(string xml_path)
        {
            XmlDataDocument xml_doc = new XmlDataDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            xml_doc.XmlResolver = null;
            xml_doc.Load(xml_path);
            return xml_doc;
        }
        /// <summary>
        /// ä»æ°æ®æºåå»ºè¡¨ç»æ 
        /// </summary>
        /// <param name="xml_path">xmlæä»¶è·¯å¾</param>
        /// <param name="rootNode">ç¶èç¹å³xpath</param>
        /// <returns></returns>
        public DataTable Table_Create(string xml_path, string rootNode)
        {
            XmlDataDocument xml_doc = Create_doc(xml_path);
            DataTable dt = new DataTable();
            // A path that matches nothing leaves root null, and the loop then throws. Comment
            // nodes are skipped, but every other child must have a name attribute.
            XmlNode root = xml_doc.SelectSingleNode(rootNode);
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name !="#comment")
                {
                    // Two children with the same name make Columns.Add throw.
                    dt.Columns.Add(node.Attributes["name"].Value, typeof(string));
                }
            }
            return dt;
        }
        /// <summary>
        /// ä»æ°æ®æºåå»ºè¡¨ç»æ ä¸è¯»åæ°æ®
        /// </summary>
        /// <param name="xml_path">xmlæä»¶è·¯å¾</param>
        /// <param name="rootNode">ç¶èç¹å³xpath</param>
        /// <returns></returns>
        public DataTable Xml_Reader(string xml_path, string rootNode)
        {
            XmlDataDocument xml_doc = Create_doc(xml_path);
            DataTable dt = new DataTable();
            XmlNode root = xml_doc.SelectSingleNode(rootNode);
            DataRow dr = dt.NewRow();
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name != "#comment")
                {
                    dt.Columns.Add(node.Attributes["name"].Value, typeof(string));
                    // For example, a child with name title and value Home gives a column title
                    // holding Home in the single row.
                    dr[node.Attributes["name"].Value] = node.Attributes["value"].Value;
                }
            }
            dt.Rows.Add(dr);
            return dt;
        }
        /// <summary>
        /// æ´æ°xml andå¯¹åºå¼
        /// </summary>
        /// <param name="xml_path">xmlæä»¶è·¯å¾</param>
        /// <param name="rootNode">ç¶èç¹å³xpath</param>
        /// <returns></returns>
        public void Xml_Update(string xml_path, string rootNode, DataTable dt)
        {
            XmlDataDocument xml_doc = Create_doc(xml_path);
            XmlNode root = xml_doc.SelectSingleNode(rootNode);
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name != "#comment")
                {
                    // dt must have row 0 and a column for every child's name, as the table from
                    // Xml_Reader does. A missing column throws before Save, so the file stays
                    // unchanged.
                    node.Attributes["value"].Value = dt.Rows[0][node.Attributes["name"].Value].ToString();
                }
            }
            // Overwrites the original file in place.
            xml_doc.Save(xml_path);
        }
        #endregion
    }
}

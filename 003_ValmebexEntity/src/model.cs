/*
 * A serializable description holding an integer mid and nine strings, each read and written
 * through a plain get/set property over its own private field. Nothing links the values to one
 * another: setting one string leaves every other unchanged, and every string reads null until
 * assigned.
 */
using System;

namespace Valmebex.EntityClass
{
    [Serializable]
    public class model
    {
        #region Model
        private int _mid;
        private string _enmark;
        private string _cnmark;
        /// <summary>
        /// tablename is only stored here; this class does not check that it is non-empty or follows
        /// any naming rule.
        /// </summary>
        private string _tablename;
        /// <summary>
        /// The admin and user strings come in three parallel pairs, adminadd/useradd,
        /// adminlist/userlist and adminedit/useredit, and each field is independent of its partner.
        /// </summary>
        private string _adminadd;
        private string _adminlist;
        private string _adminedit;
        private string _useradd;
        private string _userlist;
        private string _useredit;
        public model()
        { }
        #endregion Model

        #region Model
        /// <summary>
        /// mid is a non-nullable int, so a new model reads 0 here, and that value can't be told
        /// apart from an explicitly assigned 0.
        /// </summary>
        public int mid
        {
            set { _mid = value; }
            get { return _mid; }
        }
        /// <summary>
        /// 模块英文标识
        /// </summary>
        public string enmark
        {
            set { _enmark = value; }
            get { return _enmark; }
        }
        /// <summary>
        /// 模块中文标识
        /// </summary>
        public string cnmark
        {
            set { _cnmark = value; }
            get { return _cnmark; }
        }
        /// <summary>
        /// 模块数据库表名
        /// </summary>
        public string tablename
        {
            set { _tablename = value; }
            get { return _tablename; }
        }
        /// <summary>
        /// 添加
        /// </summary>
        public string adminadd
        {
            set { _adminadd = value; }
            get { return _adminadd; }
        }
        /// <summary>
        /// 列表页
        /// </summary>
        public string adminlist
        {
            set { _adminlist = value; }
            get { return _adminlist; }
        }
        /// <summary>
        /// 编辑页
        /// </summary>
        public string adminedit
        {
            set { _adminedit = value; }
            get { return _adminedit; }
        }
        /// <summary>
        /// 前端输入页
        /// </summary>
        public string useradd
        {
            set { _useradd = value; }
            get { return _useradd; }
        }
        /// <summary>
        /// 前端列表页
        /// </summary>
        public string userlist
        {
            set { _userlist = value; }
            get { return _userlist; }
        }
        /// <summary>
        /// 前端编辑页面
        /// </summary>
        public string useredit
        {
            set { _useredit = value; }
            get { return _useredit; }
        }
        #endregion Model

    }
}

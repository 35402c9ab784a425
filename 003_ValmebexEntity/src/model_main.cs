/*
 * A serializable record with integer docid and colid, a title, a group of bool flags, writer and
 * counter values, several text fields and a thumbnail, all stored in private fields behind get/set
 * properties with no validation. Bools default to false, the non-nullable ints to 0, writertime to
 * DateTime.MinValue and strings to null, while topclick and tread stay null until assigned. The
 * .NET runtime serializers that honour [Serializable] work on fields, so renaming these private
 * fields changes what gets serialized even when the property names stay the same.
 */
using System;
namespace Valmebex.EntityClass
{
    [Serializable]
    public class model_main
    {
        #region Model
        private int _docid;
        private int _colid;
        private string _title;
        /// <summary>
        /// head, map, flash, commend and bold are independent bools; setting one never changes
        /// another, so any combination, including all true, can be stored.
        /// </summary>
        private bool _head;
        private bool _map;
        private bool _flash;
        private bool _commend;
        private bool _bold;
        /// <summary>
        /// Non-nullable, so a document whose writertime was never set reports DateTime.MinValue,
        /// and any sort by time places it earliest.
        /// </summary>
        private DateTime _writertime;
        private string _username;
        /// <summary>
        /// click is a plain int with no upper bound; incrementing it past int.MaxValue wraps to a
        /// negative number in C#'s default unchecked context.
        /// </summary>
        private int _click;
        private bool _audit;
        private bool _comment;
        /// <summary>
        /// color is stored as free text; no format is checked on assignment.
        /// </summary>
        private string _color;
        private string _keyword;
        private string _intro;
        private bool _html;
        /// <summary>
        /// topclick and tread are nullable, unlike click, so null marks a count that was never set
        /// rather than 0.
        /// </summary>
        private int? _topclick;
        private int? _tread;
        /// <summary>
        /// 缩略图
        /// </summary>
        public string thumbnail
        {
            set { _thumbnail = value; }
            get { return _thumbnail; }
        }
        /// <summary>
        /// _thumbnail is declared after the thumbnail property that uses it; C# resolves class
        /// members regardless of declaration order, so this placement has no effect.
        /// </summary>
        private string _thumbnail;

        public model_main()
        { }
        #endregion Model

        #region Model
        public int docid
        {
            set { _docid = value; }
            get { return _docid; }
        }
        /// <summary>
        /// 栏目地单标识
        /// </summary>
        public int colid
        {
            set { _colid = value; }
            get { return _colid; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 头条
        /// </summary>
        public bool head
        {
            set { _head = value; }
            get { return _head; }
        }
        /// <summary>
        /// 内容图片
        /// </summary>
        public bool map
        {
            set { _map = value; }
            get { return _map; }
        }
        /// <summary>
        /// 动画
        /// </summary>
        public bool flash
        {
            set { _flash = value; }
            get { return _flash; }
        }
        /// <summary>
        /// 推荐
        /// </summary>
        public bool commend
        {
            set { _commend = value; }
            get { return _commend; }
        }
        /// <summary>
        /// 标题加粗
        /// </summary>
        public bool bold
        {
            set { _bold = value; }
            get { return _bold; }
        }
        /// <summary>
        /// 发表时间
        /// </summary>
        public DateTime writertime
        {
            set { _writertime = value; }
            get { return _writertime; }
        }
        /// <summary>
        /// 发表人
        /// </summary>
        public string username
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 单击
        /// </summary>
        public int click
        {
            set { _click = value; }
            get { return _click; }
        }
        /// <summary>
        /// 评审
        /// </summary>
        public bool audit
        {
            set { _audit = value; }
            get { return _audit; }
        }
        /// <summary>
        /// 评论
        /// </summary>
        public bool comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        /// <summary>
        /// 颜色值
        /// </summary>
        public string color
        {
            set { _color = value; }
            get { return _color; }
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public string keyword
        {
            set { _keyword = value; }
            get { return _keyword; }
        }
        /// <summary>
        /// 摘要
        /// </summary>
        public string intro
        {
            set { _intro = value; }
            get { return _intro; }
        }
        /// <summary>
        /// 空白代表动态生成。true代表已生成静态页 有文章
        /// </summary>
        public bool html
        {
            set { _html = value; }
            get { return _html; }
        }
        /// <summary>
        /// 置顶排行榜
        /// </summary>
        public int? topclick
        {
            set { _topclick = value; }
            get { return _topclick; }
        }
        /// <summary>
        /// 反单统计
        /// </summary>
        public int? tread
        {
            set { _tread = value; }
            get { return _tread; }
        }
        #endregion Model

    }
}

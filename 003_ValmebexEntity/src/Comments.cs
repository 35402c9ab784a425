/*
 * A serializable comment record whose nine properties each read and write one private field with
 * no checks. All numeric fields and writetime are non-nullable, so a new instance reads 0 for
 * comid, docid, lou, support and against, and DateTime.MinValue for writetime, rather than null.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Comments
    {
		#region Model
		private int _comid;
		private string _username;
		private string _content;
		private DateTime _writetime;
		private int _docid;
		private string _ip;
		private int _lou;
		/// <summary>
		/// support and against are plain ints with no lower bound, so decrementing one past zero
		/// stores a negative count without error.
		/// </summary>
		private int _support;
		private int _against;
		public Comments()
		{}
		#endregion Model

		#region Model
		public int comid
		{
			set{ _comid=value;}
			get{return _comid;}
		}
		/// <summary>
		/// 发表人
		/// </summary>
		public string username
		{
			set{ _username=value;}
			get{return _username;}
		}
		/// <summary>
		/// 评论正文
		/// </summary>
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		/// <summary>
		/// 发表时间
		/// </summary>
		public DateTime writetime
		{
			set{ _writetime=value;}
			get{return _writetime;}
		}
		/// <summary>
		/// 文章编号
		/// </summary>
		public int docid
		{
			set{ _docid=value;}
			get{return _docid;}
		}
		/// <summary>
		/// Ip
		/// </summary>
		public string ip
		{
			set{ _ip=value;}
			get{return _ip;}
		}
		/// <summary>
		/// 楼层数
		/// </summary>
		public int lou
		{
			set{ _lou=value;}
			get{return _lou;}
		}
		/// <summary>
		/// 支持数
		/// </summary>
		public int support
		{
			set{ _support=value;}
			get{return _support;}
		}
		/// <summary>
		/// 反对数
		/// </summary>
		public int against
		{
			set{ _against=value;}
			get{return _against;}
		}
		#endregion Model

	}
}

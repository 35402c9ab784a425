/*
 * A serializable record of twelve values exposed through get/set properties with no validation.
 * Nine are strings that default to null, while sid, member and tougao are non-nullable ints that
 * read 0 until set.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Webset
	{
		#region Model
		private int _sid;
		private string _webname;
		private string _weburl;
		private string _title;
		private string _uppath;
		private string _keyword;
		private string _intro;
		private string _banquan;
		private string _beian;
		/// <summary>
		/// member and tougao are ints, not bools, so the setter accepts any integer, negatives
		/// included.
		/// </summary>
		private int _member;
		private int _tougao;
		/// <summary>
		/// html is a string here, unlike the bool html on model_main, so the two can't be assigned
		/// to each other directly.
		/// </summary>
		private string _html;
		public Webset()
		{}
		#endregion Model

		#region Model
		public int sid
		{
			set{ _sid=value;}
			get{return _sid;}
		}
		public string webname
		{
			set{ _webname=value;}
			get{return _webname;}
		}
		public string weburl
		{
			set{ _weburl=value;}
			get{return _weburl;}
		}
		public string title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string uppath
		{
			set{ _uppath=value;}
			get{return _uppath;}
		}
		public string keyword
		{
			set{ _keyword=value;}
			get{return _keyword;}
		}
		public string intro
		{
			set{ _intro=value;}
			get{return _intro;}
		}
		public string banquan
		{
			set{ _banquan=value;}
			get{return _banquan;}
		}
		public string beian
		{
			set{ _beian=value;}
			get{return _beian;}
		}
		public int member
		{
			set{ _member=value;}
			get{return _member;}
		}
		public int tougao
		{
			set{ _tougao=value;}
			get{return _tougao;}
		}
		public string html
		{
			set{ _html=value;}
			get{return _html;}
		}
		#endregion Model

	}
}

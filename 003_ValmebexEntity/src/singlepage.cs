/*
 * Serializable record whose seven properties match the Fm_singlepage columns that SingleTags
 * reads: stemplates names a file under the templates folder, and spath is the virtual path the
 * page is written to. Each property stores and returns its private field without checks.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class singlepage
	{
		#region Model
		private int _sid;
		private string _stitle;
		private string _skeywords;
		private string _sintro;
		private string _scontent;
		private string _stemplates;
		private string _spath;
		public singlepage()
		{}
		#endregion Model

		#region Model
		public int sid
		{
			set{ _sid=value;}
			get{return _sid;}
		}
		public string stitle
		{
			set{ _stitle=value;}
			get{return _stitle;}
		}
		public string skeywords
		{
			set{ _skeywords=value;}
			get{return _skeywords;}
		}
		public string sintro
		{
			set{ _sintro=value;}
			get{return _sintro;}
		}
		public string scontent
		{
			set{ _scontent=value;}
			get{return _scontent;}
		}
		public string stemplates
		{
			set{ _stemplates=value;}
			get{return _stemplates;}
		}
		public string spath
		{
			set{ _spath=value;}
			get{return _spath;}
		}
		#endregion Model
	}
}

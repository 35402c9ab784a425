/*
 * Serializable record whose properties match the docid, content, author and source columns of
 * Fm_model_article that the tag engine reads; each property stores and returns its private field
 * unchanged.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class model_article
	{
		#region Model
		private int _docid;
		private string _content;
		private string _author;
		private string _source;
		public model_article()
		{}
		#endregion Model

		#region Model
		public int docid
		{
			set{ _docid=value;}
			get{return _docid;}
		}
		public string content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string author
		{
			set{ _author=value;}
			get{return _author;}
		}
		public string source
		{
			set{ _source=value;}
			get{return _source;}
		}
		#endregion Model
	}
}

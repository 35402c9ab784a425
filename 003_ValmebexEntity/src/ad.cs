/*
 * Holds one record of two integers and four strings, each kept in a private field behind a get/set
 * property with no checks; [Serializable] lets the instance be serialized together with its
 * private fields.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class ad
	{
		#region Model
		private int _adid;
		private int _acid;
		private string _adletter;
		private string _adpic;
		private string _adjs;
		private string _adurl;
		public ad()
		{}
		#endregion Model

		#region Model
		public int adid
		{
			set{ _adid=value;}
			get{return _adid;}
		}
		public int acid
		{
			set{ _acid=value;}
			get{return _acid;}
		}
		public string adletter
		{
			set{ _adletter=value;}
			get{return _adletter;}
		}
		public string adpic
		{
			set{ _adpic=value;}
			get{return _adpic;}
		}
		public string adjs
		{
			set{ _adjs=value;}
			get{return _adjs;}
		}
		public string adurl
		{
			set{ _adurl=value;}
			get{return _adurl;}
		}
		#endregion Model
	}
}

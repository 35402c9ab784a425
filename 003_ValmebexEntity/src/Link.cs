/*
 * A serializable record of seven values whose get/set properties store input unchanged; a new Link
 * reads 0 for link_id, false for link_type and null for link_px and every string.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Link
	{
		#region Model
		private int _link_id;
		private string _link_name;
		private string _link_url;
		/// <summary>
		/// Nullable, so null is the value until assigned and can be told apart from an explicit 0.
		/// </summary>
		private int? _link_px;
		private bool _link_type;
		private string _link_logo;
		private string _link_intro;
		public Link()
		{}
		#endregion Model

		#region Model
		public int link_id
		{
			set{ _link_id=value;}
			get{return _link_id;}
		}
		public string link_name
		{
			set{ _link_name=value;}
			get{return _link_name;}
		}
		public string link_url
		{
			set{ _link_url=value;}
			get{return _link_url;}
		}
		public int? link_px
		{
			set{ _link_px=value;}
			get{return _link_px;}
		}
		public bool link_type
		{
			set{ _link_type=value;}
			get{return _link_type;}
		}
		public string link_logo
		{
			set{ _link_logo=value;}
			get{return _link_logo;}
		}
		public string link_intro
		{
			set{ _link_intro=value;}
			get{return _link_intro;}
		}
		#endregion Model

	}
}

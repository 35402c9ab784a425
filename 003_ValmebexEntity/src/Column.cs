/*
 * A serializable record of nineteen values kept in private fields and exposed through get/set
 * properties that assign and return without validation. A new Column reads 0 for cl_id, false for
 * the three bool flags, null for all twelve strings and null for the three nullable ints, so
 * callers must set what they need before use.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Column
	{
		#region Model
		private int _cl_id;
		private string _cl_name;
		/// <summary>
		/// cl_tg, cl_xs and cl_location are plain bools, so they can't express an unset state;
		/// false is both the default and a valid stored value.
		/// </summary>
		private bool _cl_tg;
		private bool _cl_xs;
		private string _cl_path;
		private bool _cl_location;
		/// <summary>
		/// Unlike the bools, these ints are nullable, so a caller can tell a never-assigned value
		/// (null) apart from an explicit 0.
		/// </summary>
		private int? _cl_options;
		private int? _cl_attribute;
		private string _cl_temp_index;
		private string _cl_temp_list;
		private string _cl_temp_cont;
		private string _cl_default;
		private string _cl_content;
		private string _cl_list;
		private string _cl_url;
		private string _cl_keyword;
		private string _cl_intro;
		/// <summary>
		/// cl_parent is held as a string, not an int, so any text is accepted and nothing in this
		/// class ties it to another Column's cl_id.
		/// </summary>
		private string _cl_parent;
		private int? _cl_px;
		public Column()
		{}
		#endregion Model

		#region Model
		public int cl_id
		{
			set{ _cl_id=value;}
			get{return _cl_id;}
		}
		public string cl_name
		{
			set{ _cl_name=value;}
			get{return _cl_name;}
		}
		public bool cl_tg
		{
			set{ _cl_tg=value;}
			get{return _cl_tg;}
		}
		public bool cl_xs
		{
			set{ _cl_xs=value;}
			get{return _cl_xs;}
		}
		public string cl_path
		{
			set{ _cl_path=value;}
			get{return _cl_path;}
		}
		public bool cl_location
		{
			set{ _cl_location=value;}
			get{return _cl_location;}
		}
		public int? cl_options
		{
			set{ _cl_options=value;}
			get{return _cl_options;}
		}
		public int? cl_attribute
		{
			set{ _cl_attribute=value;}
			get{return _cl_attribute;}
		}
		public string cl_temp_index
		{
			set{ _cl_temp_index=value;}
			get{return _cl_temp_index;}
		}
		public string cl_temp_list
		{
			set{ _cl_temp_list=value;}
			get{return _cl_temp_list;}
		}
		public string cl_temp_cont
		{
			set{ _cl_temp_cont=value;}
			get{return _cl_temp_cont;}
		}
		public string cl_default
		{
			set{ _cl_default=value;}
			get{return _cl_default;}
		}
		public string cl_content
		{
			set{ _cl_content=value;}
			get{return _cl_content;}
		}
		public string cl_list
		{
			set{ _cl_list=value;}
			get{return _cl_list;}
		}
		public string cl_url
		{
			set{ _cl_url=value;}
			get{return _cl_url;}
		}
		public string cl_keyword
		{
			set{ _cl_keyword=value;}
			get{return _cl_keyword;}
		}
		public string cl_intro
		{
			set{ _cl_intro=value;}
			get{return _cl_intro;}
		}
		public string cl_parent
		{
			set{ _cl_parent=value;}
			get{return _cl_parent;}
		}
		public int? cl_px
		{
			set{ _cl_px=value;}
			get{return _cl_px;}
		}
		#endregion Model

	}
}

/*
 * A serializable data holder with six properties, each a plain get/set over its own private field
 * with no checks, so any value, including a null string, is stored as given.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Affiche
	{
		#region Model
		private int _aff_id;
		private string _aff_title;
		private string _aff_content;
		private string _aff_user;
		/// <summary>
		/// These two are nullable, so a new Affiche reports null for aff_btime and aff_look until
		/// they are set, while aff_id reads 0.
		/// </summary>
		private DateTime? _aff_btime;
		private int? _aff_look;
		public Affiche()
		{}
		#endregion Model

		#region Model
		public int aff_id
		{
			set{ _aff_id=value;}
			get{return _aff_id;}
		}
		public string aff_title
		{
			set{ _aff_title=value;}
			get{return _aff_title;}
		}
		public string aff_content
		{
			set{ _aff_content=value;}
			get{return _aff_content;}
		}
		public string aff_user
		{
			set{ _aff_user=value;}
			get{return _aff_user;}
		}
		public DateTime? aff_btime
		{
			set{ _aff_btime=value;}
			get{return _aff_btime;}
		}
		public int? aff_look
		{
			set{ _aff_look=value;}
			get{return _aff_look;}
		}
		#endregion Model

	}
}

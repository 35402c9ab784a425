/*
 * A serializable pair of an integer id and a name; both properties store whatever is assigned, so
 * a new instance holds 0 and null.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Author
	{
		#region Model
		private int _au_id;
		private string _au_name;
		public Author()
		{}
		#endregion Model

		#region Model
		public int au_id
		{
			set{ _au_id=value;}
			get{return _au_id;}
		}
		public string au_name
		{
			set{ _au_name=value;}
			get{return _au_name;}
		}
		#endregion Model

	}
}

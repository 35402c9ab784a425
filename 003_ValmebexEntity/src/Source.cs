/*
 * A serializable pair of so_id and so_name whose properties store whatever is assigned; a new
 * instance holds 0 and null.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Source
	{
		#region Model
		private int _so_id;
		private string _so_name;
		public Source()
		{}
		#endregion Model

		#region Model
		public int so_id
		{
			set{ _so_id=value;}
			get{return _so_id;}
		}
		public string so_name
		{
			set{ _so_name=value;}
			get{return _so_name;}
		}
		#endregion Model

	}
}

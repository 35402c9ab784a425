/*
 * A serializable record of c_id and the nullable u_id and r_id, exposed through plain get/set
 * properties; unset nullable values read null and c_id reads 0.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Urcenter
	{
		#region Model
		private int _c_id;
		private int? _u_id;
		private int? _r_id;
		public Urcenter()
		{}
		#endregion Model

		#region Model
		public int c_id
		{
			set{ _c_id=value;}
			get{return _c_id;}
		}
		public int? u_id
		{
			set{ _u_id=value;}
			get{return _u_id;}
		}
		public int? r_id
		{
			set{ _r_id=value;}
			get{return _r_id;}
		}
		#endregion Model

	}
}

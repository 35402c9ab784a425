/*
 * A serializable record holding p_id and the nullable m_id and r_id; a new Power reads 0 for p_id
 * and null for the other two until they are set.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Power
	{
		#region Model
		private int _p_id;
		private int? _m_id;
		private int? _r_id;
		public Power()
		{}
		#endregion Model

		#region Model
		public int p_id
		{
			set{ _p_id=value;}
			get{return _p_id;}
		}
		public int? m_id
		{
			set{ _m_id=value;}
			get{return _m_id;}
		}
		public int? r_id
		{
			set{ _r_id=value;}
			get{return _r_id;}
		}
		#endregion Model

	}
}

/*
 * A serializable record of three non-nullable ints, pid, mid and rid, each defaulting to 0, so an
 * unset value can't be told apart from an assigned 0.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Member_power
	{
		#region Model
		private int _pid;
		private int _mid;
		private int _rid;
		public Member_power()
		{}
		#endregion Model

		#region Model
		public int pid
		{
			set{ _pid=value;}
			get{return _pid;}
		}
		public int mid
		{
			set{ _mid=value;}
			get{return _mid;}
		}
		public int rid
		{
			set{ _rid=value;}
			get{return _rid;}
		}
		#endregion Model

	}
}

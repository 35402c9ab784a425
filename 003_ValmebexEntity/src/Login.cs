/*
 * A serializable record of an id, lo_user, lo_ip and an optional lo_time; every property is a
 * plain get/set with no validation.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class Login
	{
		#region Model
		private int _lo_id;
		private string _lo_user;
		private string _lo_ip;
		/// <summary>
		/// Nullable, so a Login built without setting lo_time reports null rather than
		/// DateTime.MinValue.
		/// </summary>
		private DateTime? _lo_time;
		public Login()
		{}
		#endregion Model

		#region Model
		public int lo_id
		{
			set{ _lo_id=value;}
			get{return _lo_id;}
		}
		public string lo_user
		{
			set{ _lo_user=value;}
			get{return _lo_user;}
		}
		public string lo_ip
		{
			set{ _lo_ip=value;}
			get{return _lo_ip;}
		}
		public DateTime? lo_time
		{
			set{ _lo_time=value;}
			get{return _lo_time;}
		}
		#endregion Model

	}
}

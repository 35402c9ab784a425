/*
 * A serializable record of an int id and four strings, each a plain get/set over a private field.
 * u_pass is stored and returned exactly as assigned, with no transformation or check in this
 * class.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class User
	{
		#region Model
		private int _u_id;
		private string _u_name;
		private string _u_pass;
		private string _u_nc;
		private string _u_mail;
		public User()
		{}
		#endregion Model

		#region Model
		public int u_id
		{
			set{ _u_id=value;}
			get{return _u_id;}
		}
		public string u_name
		{
			set{ _u_name=value;}
			get{return _u_name;}
		}
		public string u_pass
		{
			set{ _u_pass=value;}
			get{return _u_pass;}
		}
		public string u_nc
		{
			set{ _u_nc=value;}
			get{return _u_nc;}
		}
		public string u_mail
		{
			set{ _u_mail=value;}
			get{return _u_mail;}
		}
		#endregion Model

	}
}

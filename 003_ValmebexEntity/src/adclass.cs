/*
 * Plain serializable record of one integer and two strings, each kept in a private field behind a
 * get/set property with no validation.
 */
using System;
namespace Valmebex.EntityClass
{
	[Serializable]
	public class adclass
	{
		#region Model
		private int _acid;
		private string _acname;
		private string _acintro;
		public adclass()
		{}
		#endregion Model

		#region Model
		public int acid
		{
			set{ _acid=value;}
			get{return _acid;}
		}
		public string acname
		{
			set{ _acname=value;}
			get{return _acname;}
		}
		public string acintro
		{
			set{ _acintro=value;}
			get{return _acintro;}
		}
		#endregion Model
	}
}

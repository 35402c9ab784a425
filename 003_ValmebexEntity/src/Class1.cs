/*
 * Role is a serializable holder of an id, a name and an optional g_id, with get/set properties
 * over private fields; Class1 beside it has only an empty constructor and no [Serializable]
 * attribute.
 */
using System;

namespace Valmebex.EntityClass
{
    [Serializable]
    public class Role
    {
        #region Model
        private int _r_id;
        private string _r_name;
        /// <summary>
        /// Nullable, so null is stored as given and is the value of a newly constructed Role.
        /// </summary>
        private int? _g_id;
        public Role()
        { }
        #endregion Model

        #region Model
        public int r_id
        {
            set { _r_id = value; }
            get { return _r_id; }
        }
        public string r_name
        {
            set { _r_name = value; }
            get { return _r_name; }
        }
        public int? g_id
        {
            set { _g_id = value; }
            get { return _g_id; }
        }

        #endregion Model
    }

    public class Class1
    {
        public Class1()
        { }
    }
}

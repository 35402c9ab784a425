using System.Data.Common;
using Valmebex.EntityClass;
using Valmebex.DataAccess;

namespace Valmebex.Bussiness
{
    /// <summary>
    /// æ¡è°ç¨ mssqlhelper
    /// </summary>
    public class sys_class_bd
    {
        #region Sitemap ç¸å³
        #endregion

    }
}

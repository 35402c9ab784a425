/*
 * Exposes one shared instance, created when the type is initialised, whose ReturnSession reports
 * true when the current request's session holds a non-null "uname" value.
 */
using System.Web;
using System.Web.UI;

namespace Valmebex.Bussiness
{
    public class Session : System.Web.UI.Page
    {
        private static readonly Session sn = new Session();
        public static Session GetSession
        {
            get { return sn; }
        }
        public bool ReturnSession()
        {
              if (HttpContext.Current.Session["uname"]!=null)
              {
                 return true;    
              }
              else 
                  return false;
        }
    }
}

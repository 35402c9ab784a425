/*
 * Gives each new session a 60-minute timeout. On any unhandled error, it stores the request URL
 * and the error message, joined by "|", in application state and redirects to
 * /ApplicationError.aspx.
 */
using System;
using System.Web;

public class global_asax : HttpApplication
{
    private void Application_Start(object sender, EventArgs e)
    {
    }

    private void Application_End(object sender, EventArgs e)
    {
    }

    private void Application_Error(object sender, EventArgs e)
    {
        Exception ex = Server.GetLastError();
        string error = Request.Url.ToString() + "|";
        error += ex.Message;
        Server.ClearError();
        Application["error"] = error;
        System.Web.HttpContext.Current.Response.Redirect("/ApplicationError.aspx");
    }

    private void Session_Start(object sender, EventArgs e)
    {
        Session.Timeout = 60;
    }

    private void Session_End(object sender, EventArgs e)
    {
    }
}

/*
 * Starts the site by registering Web API, global filter and route setup, then creates the database
 * schema if it is absent.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using eadp1.Models;

namespace eadp1
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            using (var db = new Database1Entities1())
            {
                // An existing database is left as it is, so model changes are not applied to it.
                db.Database.EnsureCreated();
            }
        }
    }
}

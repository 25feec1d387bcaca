/*
 * On application start, registers all MVC areas and then adds the routes from RouteConfig to the
 * global route table.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace HGrid_Updating
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}

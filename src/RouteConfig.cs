/*
 * Excludes .axd handler requests from routing, then maps controller/action/id URLs, defaulting to
 * Home's Index with an optional id.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace HGrid_Updating
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}

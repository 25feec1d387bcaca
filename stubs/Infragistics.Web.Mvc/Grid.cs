// Stand-in for Infragistics.Web.Mvc (Ignite UI's MVC wrappers), which no registry serves: the grid
// model that HomeController fills, its data as JSON, and Html.Infragistics().Grid(model), which
// writes the grid out for the client grid stand-in igHierarchicalGrid.js.
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Holds grid settings and client event scripts, and GetData wraps DataSource in a JsonResult
    /// that allows GET; Html.Infragistics().Grid(model) writes an empty div with the model's ID,
    /// then a script holding the embedded igHierarchicalGrid.js resource and a call that passes the
    /// model and its client events as JSON.
    /// </summary>
    public class GridModel
    {
        public string ID { get; set; }
        public bool LoadOnDemand { get; set; }
        public string DataSourceUrl { get; set; }
        public object DataSource { get; set; }
        public List<GridColumnLayoutModel> ColumnLayouts { get; } = new List<GridColumnLayoutModel>();
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridUpdating> Features { get; } = new List<GridUpdating>();
        public bool AutoGenerateLayouts { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public string PrimaryKey { get; set; }
        public bool AutoCommit { get; set; }
        public string Width { get; set; }
        internal Dictionary<string, string> ClientEvents = new Dictionary<string, string>();

        public void AddClientEvent(string name, string script)
        {
            ClientEvents[name] = script;
        }

        public JsonResult GetData()
        {
            return new JsonResult { Data = DataSource, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }

    public class GridColumnLayoutModel : GridModel
    {
        public string Key { get; set; }
        public string ForeignKey { get; set; }
    }

    public class GridColumn
    {
        public string HeaderText { get; set; }
        public string Key { get; set; }
        public string DataType { get; set; }
        public string Width { get; set; }
    }

    public class GridUpdating
    {
        public string Name = "Updating";
    }

    public class InfragisticsHelper
    {
        public MvcHtmlString Grid(GridModel model)
        {
            var json = new JavaScriptSerializer();
            using (var widget = new StreamReader(typeof(GridModel).Assembly.GetManifestResourceStream("igHierarchicalGrid.js")))
            {
                return new MvcHtmlString("<div id=\"" + model.ID + "\"></div><script>" + widget.ReadToEnd() + "$('#" + model.ID +
                    "').igHierarchicalGrid(" + json.Serialize(model) + "," + json.Serialize(model.ClientEvents) + ");</script>");
            }
        }
    }

    public static class InfragisticsExtensions
    {
        public static InfragisticsHelper Infragistics(this HtmlHelper html)
        {
            return new InfragisticsHelper();
        }
    }
}

/*
 * Builds an Infragistics hierarchical grid of categories with product child rows and serves its
 * data on demand. HGrid gets the shared layout from GridLoadOnDemandModel, points the root at
 * BindParent and the last child layout at BindChild, and returns a partial view. BindParent
 * rebuilds the same layout and returns ten generated categories through GetData. BindChild returns
 * products matching the parent key taken from the request path. Both data sets are generated anew
 * on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using Infragistics.Web.Mvc;

namespace HGrid_Updating.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View("Index");
        }
        /// <summary>
        /// Passing selectedValue 2 adds the in-memory Products2 layout. indexToExpand is handed to
        /// the client-side gridRendered function once the grid has rendered.
        /// </summary>
        public ActionResult HGrid(int selectedValue, List<int> indexToExpand)
        {
            GridModel gridModel = this.GridLoadOnDemandModel(selectedValue);
            gridModel.ID = "gridLoadOnDemand";
            gridModel.LoadOnDemand = true;

            // Root rows are fetched from BindParent. Child rows are fetched on expand because
            // LoadOnDemand is set above.
            gridModel.DataSourceUrl = Url.Action("BindParent");
            // The updatable Products layout is added last, after the in-memory layout of option 2.
            gridModel.ColumnLayouts.Last().DataSourceUrl = Url.Action("BindChild");

            //Pass list in view for expanding upto level
            // For example, [0,2] yields "gridRendered([0,2]);"; a null list serializes as "null".
            string strList = new JavaScriptSerializer().Serialize(indexToExpand);
            gridModel.AddClientEvent("rendered", "gridRendered(" + strList + ");");
            return PartialView("_HGrid", gridModel);
        }
        /// <summary>
        /// HGrid and BindParent both call this, so the rendered grid and its data responses share
        /// the same columns and the "ID" primary key. The child layouts link to parent rows through
        /// "ChildId".
        /// </summary>
        private GridModel GridLoadOnDemandModel(int selectedValue)
        {
            GridModel gridModel = new GridModel();
            gridModel.AutoGenerateLayouts = false;
            gridModel.AutoGenerateColumns = false;
            gridModel.PrimaryKey = "ID";
            gridModel.AutoCommit = true;
            gridModel.Width = "100%";
            gridModel.Columns.Add(new GridColumn() { HeaderText = "Category ID", Key = "ID", DataType = "number", Width = "20%" });
            gridModel.Columns.Add(new GridColumn() { HeaderText = "Category Name", Key = "Name", DataType = "string", Width = "30%" });
            gridModel.Columns.Add(new GridColumn() { HeaderText = "Child ID", Key = "ChildId", DataType = "number", Width = "30%" });

            //Child Grid Model
            GridColumnLayoutModel childGridModel = new GridColumnLayoutModel();
            childGridModel.Key = "Products";
            childGridModel.ForeignKey = "ChildId";
            childGridModel.PrimaryKey = "ID";
            childGridModel.AutoGenerateColumns = false;
            childGridModel.AutoCommit = true;
            childGridModel.Columns.Add(new GridColumn() { HeaderText = "Product ID", Key = "ID", DataType = "number", Width = "20%" });
            childGridModel.Columns.Add(new GridColumn() { HeaderText = "Product Name", Key = "Name", DataType = "string", Width = "40%" });

            // Option 2 adds a second layout, "Products2", with in-memory data, placed before the
            // updatable one.
            if (selectedValue == 2)
            {
                GridColumnLayoutModel childGridModel2 = new GridColumnLayoutModel();
                childGridModel2.Key = "Products2";
                childGridModel2.ForeignKey = "ChildId";
                childGridModel2.PrimaryKey = "ID";
                childGridModel2.AutoGenerateColumns = false;
                childGridModel2.AutoCommit = true;
                childGridModel2.Columns.Add(new GridColumn() { HeaderText = "Product ID", Key = "ID", DataType = "number", Width = "20%" });
                childGridModel2.Columns.Add(new GridColumn() { HeaderText = "Product Name", Key = "Name", DataType = "string", Width = "40%" });
                childGridModel2.DataSource = GetProducts();
                gridModel.ColumnLayouts.Add(childGridModel2);
            }

            // Only the Products layout gets updating. The option-2 layout is added without it.
            childGridModel.Features.Add(new GridUpdating());
            childGridModel.Width = "100%";
            gridModel.ColumnLayouts.Add(childGridModel);

            gridModel.Features.Add(new GridUpdating());

            return gridModel;
        }

        public JsonResult BindParent()
        {
            // Passing 0 skips the option-2 layout. The model serves only to shape the response of
            // GetData for the category list.
            GridModel gridModel = this.GridLoadOnDemandModel(0);
            gridModel.DataSource = GetCategories().AsQueryable();
            return gridModel.GetData();
        }
        List<Product> GetProducts()
        {
            List<Product> objProducts = new List<Product>();
            // Yields IDs 0 to 9 with names "Name0" to "Name9".
            for (int i = 0; i < 10; i++)
            {
                objProducts.Add(new Product() { ID = i, Name = "Name" + i });
            }
            return objProducts;
        }

        public JsonResult BindChild(string path, string layout)
        {
            var result = new JsonResult();
            // Without AllowGet, MVC refuses to return JSON to a GET request.
            result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            // Takes the text after the first colon of path. A path with no colon makes index 1
            // throw, and a value outside the Int16 range throws on conversion.
            int id = Convert.ToInt16(path.Split(':')[1]);
            // IDs are unique, so at most one product matches. For example, a key of "3" returns
            // only product 3.
            result.Data = GetProducts().AsQueryable().Where(x => x.ID == id);
            return result;
        }
        List<Category> GetCategories()
        {
            List<Category> objCats = new List<Category>();
            // ChildId equals ID, so category i expands to product i.
            for (int i = 0; i < 10; i++)
            {
                objCats.Add(new Category() { ID = i, Name = "Name" + i, ChildId = i });
            }
            return objCats;
        }

    }
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization.
    /// </summary>
    [DataContract]
    class Category
    {
        int id;
        [DataMember]
        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        string name;
        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Not a DataMember, so it is left out of data-contract serialization, and nothing shown
        /// sets it.
        /// </summary>
        List<Product> _products;

        public List<Product> Products
        {
            get { return this._products; }
            set { this._products = value; }
        }
        Nullable<int> childId;
        [DataMember]
        public Nullable<int> ChildId
        {
            get { return this.childId; }
            set { this.childId = value; }
        }
    }
    [DataContract]
    class Product
    {
        int id;
        [DataMember]
        public int ID
        {
            get { return this.id; }
            set { this.id = value; }
        }
        string name;
        [DataMember]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
    }
}

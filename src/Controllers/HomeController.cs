/*
 * Serves a hierarchical product grid: Grid builds a grid model and renders it, and the grid then
 * fetches its rows as JSON from the other actions. GetGridModel describes the root product grid,
 * which GetParent fills page by page. It also describes two child levels under each product and
 * one extra child level, which GetChildren fills. Show is a separate JSON endpoint that filters
 * the same product list by release date and pages it. All actions read from the myList field,
 * which is built when the controller is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using igGridSample.Models;
using Infragistics.Web.Mvc;

namespace igGridSample.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// With the default route, a request for the site root lands here and is sent on to Grid.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("Grid");
        }

        public ActionResult Grid()
        {
            // With "test" the root grid gets ID "grid-id-test", and its rows come from
            // "/Home/GetParent?ajaxUpdateTarget=test".
            var gridModel = GetGridModel("test", 0);
            gridModel.LoadOnDemand = true;
            return View(gridModel);
        }

        GridModel GetGridModel(string ajaxUpdateTarget, int totalRecordCount)
        {
            var gridModel = new GridModel();
            // The ajaxUpdateTarget value ends up both in the data URL and in the grid ID, so each
            // target gives a distinct grid.
            gridModel.DataSourceUrl = String.Format("/Home/GetParent?ajaxUpdateTarget={0}", ajaxUpdateTarget);
            gridModel.ID = String.Format("grid-id-{0}", ajaxUpdateTarget);
            gridModel.AutoGenerateColumns = false;
            gridModel.AutoGenerateLayouts = false;
            gridModel.AutofitLastColumn = true;
            gridModel.Width = "100%";

            // Filtering and sorting are of local type while paging is remote, and Inherit = false
            // keeps each of these three features on the root level instead of passing it to the
            // child layouts.
            gridModel.Features.Add(new GridFiltering
            {
                Type = OpType.Local,
                Inherit = false,
            });
            gridModel.Features.Add(new GridSorting()
            {
                Type = OpType.Local,
                Inherit = false,
            });
            // GetParent pages the products: the grid asks it for each page with page and pageSize.
            gridModel.Features.Add(new GridPaging
            {
                Type = OpType.Remote,
                Inherit = false,
                PageSize = 10,
            });
            gridModel.Features.Add(new GridResizing
            {
                Inherit = true,
            });
            gridModel.Features.Add(new GridSelection
            {
                Mode = SelectionMode.Row,
                MultipleSelection = false
            });
            gridModel.Features.Add(new GridHiding() {
                Inherit = true,
            });
            gridModel.Features.Add(new GridColumnMoving() {
                Inherit = false,
                AddMovingDropdown = true,
                MoveType = MovingType.Render,
            });
            gridModel.Features.Add(new GridTooltips() {
                Inherit = true,
                Visibility = TooltipsVisibility.Always,
            });

            // Primary grid
            gridModel.PrimaryKey = "ProductID";
            gridModel.Columns.Add(new GridColumn
            {
                HeaderText = "Name",
                Key = "Name",
                DataType = "string"
            });
            gridModel.Columns.Add(new GridColumn
            {
                HeaderText = "Product Number",
                Key = "ProductNumber",
                DataType = "string"
            });

            // Something grid
            var columnLayout = new GridColumnLayoutModel
            {
                AutoGenerateColumns = false,
                Key = "Histories",
                ForeignKey = "ProductID",
            };
            columnLayout.Columns.Add(new GridColumn
            {
                HeaderText = "Something",
                Key = "Something",
                DataType = "string"
            });
            columnLayout.Columns.Add(new GridColumn
            {
                HeaderText = "ProductID",
                Key = "ProductID",
                DataType = "string"
            });
            columnLayout.LoadOnDemand = false;
            columnLayout.DataSourceUrl = String.Format("/Home/GetChildren?ajaxUpdateTarget={0}", "History");
            columnLayout.Width = "100%";
            columnLayout.Features.Add(new GridHiding
            {
                Inherit = true,
                ColumnSettings = new List<ColumnHidingSetting>
                {
                    new ColumnHidingSetting
                    {
                      // Each child layout carries ProductID as a hidden column that the user
                      // cannot unhide, so it is there for the foreign-key link without being
                      // shown.
                      ColumnKey = "ProductID",
                      AllowHiding = false,
                      Hidden = true
                    },
                }
            });
            // More Something
            var columnLayout2 = new GridColumnLayoutModel
            {
                AutoGenerateColumns = false,
                Key = "Histories",
                ForeignKey = "ProductID",
            };
            columnLayout2.Columns.Add(new GridColumn
            {
                HeaderText = "Something",
                Key = "Something",
                DataType = "string"
            });
            columnLayout2.Columns.Add(new GridColumn
            {
                HeaderText = "ProductID",
                Key = "ProductID",
                DataType = "string"
            });
            columnLayout2.LoadOnDemand = false;
            columnLayout2.DataSourceUrl = String.Format("/Home/GetChildren?ajaxUpdateTarget={0}", "History");
            columnLayout2.Width = "100%";
            columnLayout2.Features.Add(new GridHiding
            {
                Inherit = true,
                ColumnSettings = new List<ColumnHidingSetting>
                {
                    new ColumnHidingSetting
                    {
                      ColumnKey = "ProductID",
                      AllowHiding = false,
                      Hidden = true
                    },
                }
            });
            // Nesting columnLayout2 inside columnLayout, rather than adding it to gridModel, makes
            // it a third level under each history row.
            columnLayout.ColumnLayouts.Add(columnLayout2);
            gridModel.ColumnLayouts.Add(columnLayout);

            // Yet Another thing
            columnLayout = new GridColumnLayoutModel
            {
                Key = "Extras",
                ForeignKey = "ProductID",
                AutoGenerateColumns = false,
            };
            columnLayout.Columns.Add(new GridColumn
            {
                HeaderText = "SomethingNew",
                Key = "SomethingNew",
                DataType = "string"
            });
            columnLayout.Columns.Add(new GridColumn
            {
                HeaderText = "ProductID",
                Key = "ProductID",
                DataType = "string"
            });
            columnLayout.LoadOnDemand = false;
            // "SomethingNew" is not "History", so GetChildren takes its else branch for this
            // layout.
            columnLayout.DataSourceUrl = String.Format("/Home/GetChildren?ajaxUpdateTarget={0}", "SomethingNew");
            columnLayout.Width = "100%";
            columnLayout.Features.Add(new GridHiding
            {
                Inherit = true,
                ColumnSettings = new List<ColumnHidingSetting>
                {
                    new ColumnHidingSetting
                    {
                      ColumnKey = "ProductID",
                      AllowHiding = false,
                      Hidden = true
                    },
                }
            });
            gridModel.ColumnLayouts.Add(columnLayout);
            return gridModel;
        }

        /// <summary>
        /// Page is zero-based, so page 2 with pageSize 10 skips 20 products and returns products 20
        /// to 29.
        /// </summary>
        public JsonResult GetParent(string ajaxUpdateTarget, int page = 0, int pageSize = 10)
        {
            // The fixed total of 1000 equals the number of products GetProducts creates.
            var totalRecordCount = 1000;
            return Json(new
            {
                page,
                pageSize,
                data = myList.Skip(pageSize * page).Take(pageSize).ToArray(),
                total = totalRecordCount,
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Each branch returns a single row with ProductID "0", whatever path and layout are. Any
        /// target other than "History" gets the extra-something row.
        /// </summary>
        public JsonResult GetChildren(string ajaxUpdateTarget, string path, string layout)
        {
            if (ajaxUpdateTarget == "History")
            {
                var result = new List<ProductHistory>();
                result.Add(new ProductHistory
                {
                    ProductID = "0",
                    Something = "What",
                });
                var resOb = new WrappedGridResponse(result, null);
                return Json(resOb, JsonRequestBehavior.AllowGet);
            }
            else
            {
                var result = new List<ProductExtraSomething>();
                result.Add(new ProductExtraSomething
                {
                    ProductID = "0",
                    SomethingNew = "What 2",
                });
                var resOb = new WrappedGridResponse(result, null);
                return Json(resOb, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Builds 1000 products with IDs "0" to "999", and product i is released i days after the
        /// time of the call. This makes release dates relative to when the list is built.
        /// </summary>
        private static List<Product> GetProducts()
        {
            var myList = new List<Product>();
            for(int i = 0; i < 1000; i++)
                myList.Add(new Product
                {
                    ProductID = i.ToString(),
                    Name = "Adjustable Race " + i.ToString(),
                    ProductNumber = "AR-5381",
                    ReleaseDate = DateTime.Now.AddDays(i),
                });
            return myList;
        }

        /// <summary>
        /// GetProducts is static because a field initializer cannot call instance members. The list
        /// is rebuilt for each controller instance.
        /// </summary>
        List<Product> myList = GetProducts();
        public JsonResult Show(string id, int page = 0, int pageSize = 100, DateTime? minDate = null, DateTime? maxDate = null)
        {
            var model = new ShowModel();
            model.Id = id;
            // A null minDate or maxDate leaves that side open, and both bounds are inclusive.
            var released = myList.Where(p => (minDate == null || p.ReleaseDate >= minDate) && (maxDate == null || p.ReleaseDate <= maxDate)).ToList();
            // The total is counted after date filtering but before paging, so the client can work
            // out the page count. With the default pageSize of 100, for example, 1000 matches make
            // 10 pages.
            model.TotalRecordsCount = released.Count;

            model.Entries = released.Skip(pageSize * page).Take(pageSize).ToArray();
            return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}

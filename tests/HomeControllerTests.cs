/*
 * xUnit tests that call HomeController actions directly and check their results, plus one test
 * that runs the app's route table against minimal fake requests. Grid is checked for its GridModel
 * settings and nested column layouts, GetParent and GetChildren for the JSON they return, and Show
 * for its model. Each test builds its own controller, so no state carries between tests.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Script.Serialization;
using igGridSample.Controllers;
using Infragistics.Web.Mvc;
using Xunit;

namespace igGridSample.Tests
{
    public class HomeControllerTests
    {
        /// <summary>
        /// Serializes only the result's Data with JavaScriptSerializer, so tests can look for JSON
        /// fragments whose property order and null output follow that serializer.
        /// </summary>
        static string Json(JsonResult result)
        {
            return new JavaScriptSerializer().Serialize(result.Data);
        }

        [Fact]
        public void IndexRedirectsToGrid()
        {
            // The cast fails the test with an InvalidCastException if Index returns anything but a
            // route redirect.
            var result = (RedirectToRouteResult)new HomeController().Index();
            Assert.Equal("Grid", result.RouteValues["action"]);
        }

        [Fact]
        public void GridHandsItsViewTheGridModelWithItsLayouts()
        {
            var model = (GridModel)((ViewResult)new HomeController().Grid()).Model;
            Assert.Equal("grid-id-test", model.ID);
            Assert.Equal("/Home/GetParent?ajaxUpdateTarget=test", model.DataSourceUrl);
            Assert.True(model.LoadOnDemand);
            // GetParent pages but does not filter.
            Assert.Equal(OpType.Remote, model.Features.OfType<GridPaging>().Single().Type);
            Assert.Equal(OpType.Local, model.Features.OfType<GridFiltering>().Single().Type);
            // Order matters here, because the lines below reach the Histories layout as index 0
            // and Extras as index 1.
            Assert.Equal(new[] { "Histories", "Extras" }, model.ColumnLayouts.Select(l => l.Key));
            var histories = model.ColumnLayouts[0];
            // The Histories layout holds one nested layout, also keyed Histories, and both use the
            // same History children URL.
            Assert.Equal("/Home/GetChildren?ajaxUpdateTarget=History", histories.DataSourceUrl);
            Assert.Equal("Histories", histories.ColumnLayouts.Single().Key);
            Assert.Equal("/Home/GetChildren?ajaxUpdateTarget=History", histories.ColumnLayouts[0].DataSourceUrl);
            Assert.Equal("/Home/GetChildren?ajaxUpdateTarget=SomethingNew", model.ColumnLayouts[1].DataSourceUrl);
        }

        [Fact]
        public void GetParentPagesTheProducts()
        {
            // Page 2 with size 10 must hold IDs 20 to 29, so pages count from zero and start at
            // page times size (2 × 10 = 20).
            var json = Json(new HomeController().GetParent("test", 2, 10));
            Assert.Contains("\"ProductID\":\"20\"", json);
            Assert.Contains("\"ProductID\":\"29\"", json);
            Assert.DoesNotContain("\"ProductID\":\"19\"", json);
            Assert.DoesNotContain("\"ProductID\":\"30\"", json);
            Assert.Contains("\"total\":1000", json);
            // Page 100 with size 10 starts at item 1000, past the 1000 products, and must give an
            // empty data array rather than an error.
            Assert.Contains("\"data\":[]", Json(new HomeController().GetParent("test", 100, 10)));
        }

        [Fact]
        public void GetChildrenAnswersHistoryOrExtras()
        {
            // Only the exact target "History" gives the history record. The loop below shows that
            // "SomethingNew", lowercase "history" and null all give the other record, so the match
            // is case-sensitive and null takes the non-history branch.
            Assert.Equal("{\"Records\":[{\"ProductID\":\"0\",\"Something\":\"What\"}],\"TotalRecordsCount\":null}",
                Json(new HomeController().GetChildren("History", "ProductID:0", "Histories")));
            foreach (var target in new[] { "SomethingNew", "history", null })
                Assert.Equal("{\"Records\":[{\"ProductID\":\"0\",\"SomethingNew\":\"What 2\"}],\"TotalRecordsCount\":null}",
                    Json(new HomeController().GetChildren(target, null, null)));
        }

        [Fact]
        public void ShowEchoesTheIdAndPagesTheProductsReleasedBetweenTheDates()
        {
            // With only an id, Show must return the first 100 of 1000 entries, the last being ID
            // 99.
            var model = (Models.ShowModel)new HomeController().Show("7").Data;
            Assert.Equal("7", model.Id);
            Assert.Equal(100, model.Entries.Count());
            Assert.Equal("99", model.Entries.Last().ProductID);
            Assert.Equal(1000, model.TotalRecordsCount);
            // The second call expects IDs 500 to 509 and a total of 10. The total therefore counts
            // the products left after the date filter, not all 1000.
            model = (Models.ShowModel)new HomeController().Show("7", 0, 100, DateTime.Now.AddDays(499.5), DateTime.Now.AddDays(509.5)).Data;
            Assert.Equal("500", model.Entries.First().ProductID);
            Assert.Equal("509", model.Entries.Last().ProductID);
            Assert.Equal(10, model.TotalRecordsCount);
        }

        /// <summary>
        /// Route matching reads only AppRelativeCurrentExecutionFilePath and PathInfo, so only
        /// these are overridden. Other HttpRequestBase members throw NotImplementedException.
        /// </summary>
        class Request : HttpRequestBase
        {
            readonly string path;
            public Request(string path) { this.path = path; }
            public override string AppRelativeCurrentExecutionFilePath { get { return path; } }
            public override string PathInfo { get { return ""; } }
        }

        /// <summary>
        /// Supplies only the Request property that route matching reads from the context.
        /// </summary>
        class Context : HttpContextBase
        {
            readonly Request request;
            public Context(string path) { request = new Request(path); }
            public override HttpRequestBase Request { get { return request; } }
        }

        [Fact]
        public void RoutesReachHomeAndPassAxdThrough()
        {
            var routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);
            var root = routes.GetRouteData(new Context("~/"));
            Assert.Equal("Home", root.Values["controller"]);
            Assert.Equal("Index", root.Values["action"]);
            var show = routes.GetRouteData(new Context("~/Home/Show/7"));
            Assert.Equal("Show", show.Values["action"]);
            Assert.Equal("7", show.Values["id"]);
            // A .axd path must hit a route whose handler is StopRoutingHandler, so MVC leaves that
            // request to ASP.NET.
            Assert.IsType<StopRoutingHandler>(routes.GetRouteData(new Context("~/WebResource.axd/x")).RouteHandler);
        }
    }
}

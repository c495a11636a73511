// Stand-in for the Infragistics.Web.Mvc library, which no registry serves: Html.Infragistics().Grid
// writes the grid's table and sets the stand-in client grid (grid.js) going on it.
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    public static class HtmlHelperExtensions
    {
        public static GridHelper Infragistics(this HtmlHelper html)
        {
            return new GridHelper();
        }
    }

    public class GridHelper
    {
        static readonly string Script = new StreamReader(
            typeof(GridHelper).Assembly.GetManifestResourceStream("Infragistics.Web.Mvc.grid.js")).ReadToEnd();

        public MvcHtmlString Grid(GridModel model)
        {
            var serializer = new JavaScriptSerializer();
            return MvcHtmlString.Create(String.Format(
                "<table id=\"{0}\"></table>\n<script>\n{1}\nigGrid(document.getElementById({2}), {3});\n</script>",
                HttpUtility.HtmlAttributeEncode(model.ID), Script, serializer.Serialize(model.ID), serializer.Serialize(model)));
        }
    }
}

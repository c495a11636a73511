/*
 * Data shapes that the grid actions send as JSON: products with two lists of child rows, the two
 * child row types that link back through ProductID, and a page-plus-total wrapper used by Show.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace igGridSample.Models
{
    public class Product
    {
        /// <summary>
        /// Both child lists start out empty rather than null, so a new product serializes with
        /// empty arrays.
        /// </summary>
        public Product()
        {
            Histories = new List<ProductHistory>();
            Extras = new List<ProductExtraSomething>();
        }

        public string ProductID { get; set; }
        public string Name { get; set; }
        public string ProductNumber { get; set; }
        public DateTime ReleaseDate { get; set; }

        public string ButtonColumn { get; set; }

        public IList<ProductHistory> Histories { get; set; }
        public IList<ProductExtraSomething> Extras { get; set; }
    }
    public class ProductHistory
    {
        public string ProductID { get; set; }

        public string Something { get; set; }
    }
    public class ProductExtraSomething
    {
        public string ProductID { get; set; }

        public string SomethingNew { get; set; }
    }
    public class ShowModel
    {
        public string Id { get; set; }
        public IEnumerable<Product> Entries { get; set; }
        /// <summary>
        /// Holds the count of all matching products, not only the ones in Entries.
        /// </summary>
        public int TotalRecordsCount { get; set; }
    }
}

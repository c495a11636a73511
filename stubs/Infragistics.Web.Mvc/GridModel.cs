// Stand-in for the Infragistics.Web.Mvc library, which no registry serves: the grid's settings
// that igGridSample sets, and the response wrapper it returns.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    public enum OpType { Local, Remote }
    public enum SelectionMode { Row }
    public enum MovingType { Render }
    public enum TooltipsVisibility { Always }

    public class GridFeature
    {
        public bool Inherit { get; set; }
    }
    public class GridFiltering : GridFeature
    {
        public OpType Type { get; set; }
    }
    public class GridSorting : GridFeature
    {
        public OpType Type { get; set; }
    }
    public class GridPaging : GridFeature
    {
        public OpType Type { get; set; }
        public int PageSize { get; set; }
    }
    public class GridResizing : GridFeature
    {
    }
    public class GridSelection : GridFeature
    {
        public SelectionMode Mode { get; set; }
        public bool MultipleSelection { get; set; }
    }
    public class GridHiding : GridFeature
    {
        public List<ColumnHidingSetting> ColumnSettings { get; set; }
    }
    public class ColumnHidingSetting
    {
        public string ColumnKey { get; set; }
        public bool AllowHiding { get; set; }
        public bool Hidden { get; set; }
    }
    public class GridColumnMoving : GridFeature
    {
        public bool AddMovingDropdown { get; set; }
        public MovingType MoveType { get; set; }
    }
    public class GridTooltips : GridFeature
    {
        public TooltipsVisibility Visibility { get; set; }
    }

    public class GridColumn
    {
        public string HeaderText { get; set; }
        public string Key { get; set; }
        public string DataType { get; set; }
    }

    public class GridColumnLayoutModel
    {
        public string Key { get; set; }
        public string ForeignKey { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool LoadOnDemand { get; set; }
        public string DataSourceUrl { get; set; }
        public string Width { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridFeature> Features { get; } = new List<GridFeature>();
        public List<GridColumnLayoutModel> ColumnLayouts { get; } = new List<GridColumnLayoutModel>();
    }

    public class GridModel : GridColumnLayoutModel
    {
        public string ID { get; set; }
        public string PrimaryKey { get; set; }
        public bool AutoGenerateLayouts { get; set; }
        public bool AutofitLastColumn { get; set; }
    }

    public class WrappedGridResponse
    {
        public WrappedGridResponse(IEnumerable records, int? totalRecordsCount)
        {
            Records = records;
            TotalRecordsCount = totalRecordsCount;
        }

        public IEnumerable Records { get; set; }
        public int? TotalRecordsCount { get; set; }
    }
}

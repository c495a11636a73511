// Stand-in for the Infragistics client grid widget, which no registry serves: it draws a layout's
// columns and the rows it loads from the layout's DataSourceUrl, and on each row a button for each
// child layout that draws the row's child rows under it. Remote paging (Type 1) asks for one page at
// a time and draws buttons that turn it; the grid's other features stay settings only.
function igGrid(table, layout, url, page) {
    var paging = layout.Features.filter(function (feature) { return feature.PageSize && feature.Type === 1; })[0];
    page = page || 0;
    table.innerHTML = "";
    var head = table.insertRow();
    layout.Columns.forEach(function (column) {
        head.appendChild(document.createElement("th")).textContent = column.HeaderText;
    });
    var request = new XMLHttpRequest();
    request.open("GET", (url || layout.DataSourceUrl) + (paging ? "&page=" + page + "&pageSize=" + paging.PageSize : ""));
    request.onload = function () {
        var answer = JSON.parse(request.responseText);
        (answer.data || answer.Records).forEach(function (record) {
            var row = table.insertRow();
            layout.Columns.forEach(function (column) {
                row.insertCell().textContent = record[column.Key];
            });
            layout.ColumnLayouts.forEach(function (child) {
                var button = row.insertCell().appendChild(document.createElement("button"));
                button.textContent = child.Key;
                button.onclick = function () {
                    var cell = table.insertRow(row.rowIndex + 1).insertCell();
                    cell.colSpan = row.cells.length;
                    igGrid(cell.appendChild(document.createElement("table")), child, child.DataSourceUrl +
                        "&path=" + child.ForeignKey + ":" + record[child.ForeignKey] + "&layout=" + child.Key);
                };
            });
        });
        if (paging) {
            var pager = table.insertRow().insertCell();
            pager.colSpan = layout.Columns.length + layout.ColumnLayouts.length;
            var pages = Math.ceil(answer.total / paging.PageSize);
            pager.textContent = "Page " + (page + 1) + " of " + pages + " ";
            [["Previous", page - 1], ["Next", page + 1]].forEach(function (turn) {
                var button = pager.appendChild(document.createElement("button"));
                button.textContent = turn[0];
                button.disabled = turn[1] < 0 || turn[1] >= pages;
                button.onclick = function () { igGrid(table, layout, url, turn[1]); };
            });
        }
    };
    request.send();
}

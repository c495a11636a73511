// Stand-in for the Infragistics client grid widget, which no registry serves: it draws a layout's
// columns and the rows it loads from the layout's DataSourceUrl, and on each row a button for each
// child layout that draws the row's child rows under it. The grid's features stay settings only.
function igGrid(table, layout, url) {
    var head = table.insertRow();
    layout.Columns.forEach(function (column) {
        head.appendChild(document.createElement("th")).textContent = column.HeaderText;
    });
    var request = new XMLHttpRequest();
    request.open("GET", url || layout.DataSourceUrl);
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
    };
    request.send();
}

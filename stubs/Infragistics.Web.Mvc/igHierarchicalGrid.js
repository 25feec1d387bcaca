/* Stand-in for Ignite UI's igHierarchicalGrid client widget, which no registry serves: a table of the
   model's columns with its root rows from DataSourceUrl; a row expands (on a click, or by
   igHierarchicalGrid('expand', index)) into one child grid per column layout; with the Updating
   feature a cell can be edited, and with AutoCommit its new value is kept in the row's record. */
(function ($) {
    function table(m, records) {
        var body = $('<tbody>'), head = $('<tr>');
        if (m.ColumnLayouts.length) head.append('<th>');
        $.each(m.Columns, function (i, c) { head.append($('<th>').text(c.HeaderText).css('width', c.Width)); });
        $.each(records, function (i, r) {
            var row = $('<tr>').data('record', r).appendTo(body);
            if (m.ColumnLayouts.length) $('<td>+</td>').click(function () { expand(m, row); }).appendTo(row);
            $.each(m.Columns, function (j, c) {
                $('<td>').text(r[c.Key] == null ? '' : r[c.Key]).attr('contenteditable', m.Features.length > 0).on('blur', function () {
                    if (m.AutoCommit) r[c.Key] = c.DataType == 'number' ? Number($(this).text()) : $(this).text();
                }).appendTo(row);
            });
        });
        return $('<table border="1">').css('width', m.Width).append($('<thead>').append(head), body);
    }
    function expand(m, row) {
        if (row.next().is('.child')) return row.next().toggle();
        var cell = $('<td>').attr('colspan', m.Columns.length + 1), r = row.data('record');
        row.after($('<tr class="child">').append(cell));
        $.each(m.ColumnLayouts, function (i, l) {
            var grid = $('<div>').appendTo(cell);
            if (l.DataSourceUrl) $.getJSON(l.DataSourceUrl, { path: m.PrimaryKey + ':' + r[m.PrimaryKey], layout: l.Key }, function (d) { grid.append(table(l, d)); });
            else grid.append(table(l, l.DataSource || []));
        });
    }
    $.fn.igHierarchicalGrid = function (m, events) {
        var el = this;
        if (m == 'expand') return expand(el.data('model'), el.find('> table > tbody > tr').not('.child').eq(events));
        $.getJSON(m.DataSourceUrl, function (d) {
            el.data('model', m).empty().append(table(m, d));
            if (events.rendered) new Function(events.rendered).call(el[0]);
        });
        return el;
    };
})(jQuery);

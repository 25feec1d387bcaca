// Over HTTP against the site that run.sh started at BASE.
const test = require('node:test');
const assert = require('node:assert');
const get = path => fetch(process.env.BASE + path);

test('BindParent sends the ten categories', async () => {
    const categories = await (await get('/Home/BindParent')).json();
    assert.deepStrictEqual(categories.map(c => [c.ID, c.Name, c.ChildId]), [...Array(10).keys()].map(i => [i, 'Name' + i, i]));
});

test('BindChild sends the product whose ID follows the colon; a path without one fails', async () => {
    assert.deepStrictEqual(await (await get('/Home/BindChild?path=ID:3&layout=Products')).json(), [{ ID: 3, Name: 'Name3' }]);
    assert.strictEqual((await get('/Home/BindChild?path=3&layout=Products')).status, 500);
});

// The grid model and client events that the written-out grid hands to igHierarchicalGrid.
async function grid(query) {
    const html = (await (await get('/Home/HGrid?' + query)).text()).trim();
    assert.match(html, /^<div id="gridLoadOnDemand"><\/div><script>/);
    return JSON.parse('[' + html.slice(html.lastIndexOf('igHierarchicalGrid(') + 19, -');</script>'.length) + ']');
}

test('HGrid with option 2 writes both layouts and hands the rows to gridRendered', async () => {
    const [model, events] = await grid('selectedValue=2&indexToExpand=0&indexToExpand=2');
    assert.strictEqual(model.DataSourceUrl, '/Home/BindParent');
    assert.deepStrictEqual(model.ColumnLayouts.map(l => [l.Key, l.DataSourceUrl, l.Features]),
        [['Products2', null, []], ['Products', '/Home/BindChild', [{ Name: 'Updating' }]]]);
    assert.deepStrictEqual(model.Features, [{ Name: 'Updating' }]);
    assert.deepStrictEqual(events, { rendered: 'gridRendered([0,2]);' });
});

test('HGrid with option 1 and no rows writes one layout and gridRendered(null)', async () => {
    const [model, events] = await grid('selectedValue=1');
    assert.deepStrictEqual(model.ColumnLayouts.map(l => [l.Key, l.DataSourceUrl]), [['Products', '/Home/BindChild']]);
    assert.deepStrictEqual(events, { rendered: 'gridRendered(null);' });
});

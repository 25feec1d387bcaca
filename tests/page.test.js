// The page in headless Debian chromium, against the site that run.sh started at BASE.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { chromium } = require('playwright-core');
let browser, page;

before(async () => {
    browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-background-networking', '--disable-component-update', '--disable-sync', '--no-first-run']
    });
    page = await browser.newPage();
    await page.goto(process.env.BASE + '/');
    await page.selectOption('#option', '1');
    await page.fill('#rows', '0,2');
    await page.click('#show');
    await page.waitForFunction(() => $('#gridLoadOnDemand tr.child tbody tr').length == 2);
});
after(() => browser.close());

test('the grid shows ten categories with rows 0 and 2 expanded to their products', async () => {
    const rows = await page.$$eval('#gridLoadOnDemand > table > tbody > tr', trs => trs.map(tr => tr.className == 'child'
        ? 'child: ' + $(tr).find('tbody td').map((i, td) => $(td).text()).get().join(' ') : $(tr).children().eq(2).text()));
    assert.deepStrictEqual(rows, ['Name0', 'child: 0 Name0', 'Name1', 'Name2', 'child: 2 Name2', 'Name3', 'Name4', 'Name5', 'Name6', 'Name7', 'Name8', 'Name9']);
});

test('an edited cell of the grid and of a child grid keeps its value in the row', async () => {
    const cells = ['#gridLoadOnDemand > table > tbody > tr:nth-child(3) > td:nth-child(3)', '#gridLoadOnDemand > table > tbody > tr:nth-child(2) tbody td:nth-child(2)'];
    for (const cell of cells) {
        await page.fill(cell, 'Edited');
        await page.locator(cell).blur();
    }
    assert.deepStrictEqual(await page.evaluate(cells => cells.map(c => $(c).closest('tr').data('record').Name), cells), ['Edited', 'Edited']);
});

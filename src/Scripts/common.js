// 调用页面方法(POST JSON 到 页面/方法),回调得到返回值 d
function callPage(method, data, done, page) {
    $.ajax({ type: 'POST', url: (page || location.pathname) + '/' + method, contentType: 'application/json; charset=utf-8',
        data: JSON.stringify(data || {}), dataType: 'json', success: function (r) { done(r.d); } });
}
// 以 FusionCharts 画 chart/graph XML;graph 的 set name 即标签
function drawChart(type, id, xml, height) {
    new FusionCharts({ type: type, renderAt: id, width: '100%', height: height || 300, dataFormat: 'xml',
        dataSource: xml.replace(/(<set\b[^>]*?\s)name=/gi, '$1label=') }).render();
}

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PMSA_Data.aspx.cs" Inherits="PollutionManageSystem.PollutionMonitor.StatisticalAnalysis.PMSA_Data" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>统计分析</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script src="/lib/fusioncharts.js"></script>
    <script src="/lib/fusioncharts.charts.js"></script>
    <script type="text/javascript">
        // Company.aspx 的确定按钮回填企业名称
        function pickCompany(name) {
            $('#company').val(name);
            $('#picker').hide();
        }
        $(function () {
            var today = new Date();
            $('#end').val(today.toISOString().substring(0, 10));
            today.setMonth(today.getMonth() - 1);
            $('#start').val(today.toISOString().substring(0, 10));
            callPage('GetCompany', {}, function (r) {
                $.each(r.split(','), function (k, n) { $('#companies').append($('<option>').val(n)); });
                $('#company').val(r.split(',')[0]);
                $('#query').click();
            });
            callPage('GetCity', {}, function (r) {
                $.each(r.split(','), function (k, n) { $('#city').append($('<option>').text(n)); });
            });
            $('#pick').click(function () {
                $('#picker').attr('src', '../Company.aspx?City=' + encodeURIComponent($('#city').val())).show();
            });
            $('#query').click(function () {
                callPage('GetData', { CodeName: $('#company').val(), Para: $('#para').val(), ParaType: +$('#paraType').val(), Type: +$('#type').val(),
                    StartTime: $('#start').val(), EndTime: $('#end').val(), QueryType: $('#queryType').val(), ChartType: $('#chartType').val() }, function (r) {
                    $('#table').html(r[0]);
                    drawChart($('#chartType').val() == '柱形图' ? 'mscolumn2d' : 'line', 'chart', r[1]);
                });
            });
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        企业 <input id="company" list="companies" /><datalist id="companies"></datalist>
        区域 <select id="city"></select> <input id="pick" type="button" value="按区域选择" />
        参数 <input id="para" value="COD" size="8" />
        排口类型 <select id="paraType"><option value="1">污水</option><option value="2">废气</option></select>
        <br />
        统计方式 <select id="type"><option value="2">按月</option><option value="1">按日</option></select>
        <select id="queryType"><option>同比查询</option><option>趋势对比查询</option></select>
        <select id="chartType"><option>柱形图</option><option>曲线图</option></select>
        开始 <input id="start" type="date" /> 结束 <input id="end" type="date" />
        <input id="query" type="button" value="查询" />
        <iframe id="picker" style="display: none; width: 300px; height: 200px;"></iframe>
        <div id="chart"></div>
        <div id="table"></div>
    </form>
</body>
</html>

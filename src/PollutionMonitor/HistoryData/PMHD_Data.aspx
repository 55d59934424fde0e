<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PMHD_Data.aspx.cs" Inherits="PollutionManageSystem.PollutionMonitor.HistoryData.PMHD_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>历史数据</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script src="/lib/fusioncharts.js"></script>
    <script src="/lib/fusioncharts.charts.js"></script>
    <script type="text/javascript">
        $(function () {
            var today = new Date().toISOString().substring(0, 10);
            $('#start, #end').val(today);
            $('#query').click(function () {
                callPage('GetData', { ExportID: $('#HiddenExportID').val(), ExportType: $('#HiddenExportType').val(), CodeName: '',
                    DataType: +$('#dataType').val(), QueryType: +$('#queryType').val(), strParam: $('#param').val(),
                    StartTime: $('#start').val(), EndTime: $('#end').val() + ' 23:59' }, function (r) {
                    drawChart('msline', 'chart', r[0]);
                    $('#table').html(r[1]);
                });
            }).click();
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenExportID" runat="server" />
        <asp:HiddenField ID="HiddenExportType" runat="server" />
        参数 <select id="param"><%= GetParam() %></select>
        数据类型 <select id="dataType"><option value="1">小时</option><option value="2">日</option><option value="3">月</option></select>
        查询类型 <select id="queryType"><option value="1">单参数</option><option value="2">全部参数</option></select>
        开始 <input id="start" type="date" /> 结束 <input id="end" type="date" />
        <input id="query" type="button" value="查询" />
        <div id="chart"></div>
        <div id="table"></div>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PMRM_Data.aspx.cs" Inherits="PollutionManageSystem.PollutionMonitor.RealMonitor.PMRM_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>实时监控</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script src="/lib/fusioncharts.js"></script>
    <script src="/lib/fusioncharts.charts.js"></script>
    <script type="text/javascript">
        // 每个污染物一块:tx 为图形,lb 为列表;每分钟刷新
        function load() {
            var names = $('#HiddenExportPollution').val();
            if (!names) return;
            callPage('GetData', { ExportID: $('#HiddenExportID').val(), ExportType: $('#HiddenExportType').val(), PollutionName: names }, function (r) {
                for (var i = 0; i < r.length / 2; i++) {
                    drawChart('line', 'tx' + i, r[2 * i], 250);
                    $('#lb' + i).html(r[2 * i + 1]);
                }
            });
        }
        $(function () {
            load();
            setInterval(load, 60000);
            $('[id^=tx_label]').click(function () { var i = this.id.substring(8); $('#tx' + i).show(); $('#lb' + i).hide(); });
            $('[id^=lb_label]').click(function () { var i = this.id.substring(8); $('#lb' + i).show(); $('#tx' + i).hide(); });
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenPollutionCount" runat="server" />
        <asp:HiddenField ID="HiddenExportID" runat="server" />
        <asp:HiddenField ID="HiddenExportType" runat="server" />
        <asp:HiddenField ID="HiddenExportPollution" runat="server" />
        <%= GetHtml() %>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DownTitle.aspx.cs" Inherits="PollutionManageSystem.DownTitle" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>报警信息</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script type="text/javascript">
        // 最新超标报警,每分钟刷新
        function load() {
            callPage('GetWarningMessage', {}, function (r) {
                var html = '';
                for (var i = 0; i < r.length; i += 2)
                    html += '<span class="warning">' + r[i] + ' ' + r[i + 1] + '</span>&nbsp;&nbsp;&nbsp;';
                $('#warning').html(html || '无报警信息');
            });
        }
        $(function () { load(); setInterval(load, 60000); });
    </script>
</head>
<body style="margin: 4px;">
    <form id="form1" runat="server"><marquee id="warning"></marquee></form>
</body>
</html>

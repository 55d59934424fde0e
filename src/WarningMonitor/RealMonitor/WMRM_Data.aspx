<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WMRM_Data.aspx.cs" Inherits="PollutionManageSystem.WarningMonitor.RealMonitor.WMRM_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>实时报警</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script type="text/javascript">
        // 最近10分钟的超标数据与各排口在线状态,每分钟刷新
        function load() {
            callPage('GetData', { CompanyID: $('#HiddenCompanyID').val() }, function (r) {
                $('#over').html(r[0]);
                $('#state').html(r[1]);
            });
        }
        $(function () { load(); setInterval(load, 60000); });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenCompanyID" runat="server" />
        <h3>超标数据</h3>
        <div id="over"></div>
        <h3>排口状态</h3>
        <div id="state"></div>
    </form>
</body>
</html>

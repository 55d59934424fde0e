<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company.aspx.cs" Inherits="PollutionManageSystem.PollutionMonitor.Company" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>选择企业</title>
    <script src="/lib/jquery.min.js"></script>
    <script type="text/javascript">
        // 确定:勾选的第一个企业名称交给打开本页的统计分析页
        $(document).on('click', '#Button1', function () {
            var name = $('input:checkbox:checked').first().val();
            if (name && parent.pickCompany) parent.pickCompany(name);
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <%= Request.QueryString["City"] != null ? GetCompany(Request.QueryString["City"]) : GetCompany() %>
    </form>
</body>
</html>

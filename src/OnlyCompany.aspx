<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OnlyCompany.aspx.cs" Inherits="PollutionManageSystem.OnlyCompany" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>企业</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script type="text/javascript">
        // 点击区域列出其企业;点击企业存入会话,主框架打开 HiddenUrl 的页面
        $(function () {
            $(document).on('click', '.ImageCity', function () {
                var li = $(this).parent();
                callPage('GetCityCompany', { city: this.title }, function (r) {
                    var html = '';
                    for (var i = 0; i < r.length; i += 2)
                        html += '<li style="padding:4px;"><label title="' + r[i] + '">' + r[i + 1] + '</label></li>';
                    li.children('ul').remove();
                    li.append('<ul>' + html + '</ul>');
                });
            });
            $(document).on('click', 'label[title]', function () {
                callPage('SetCurrentExport', { CompanyID: this.title, ExportID: '', ExportType: '' }, function () {
                    parent.MainFrame.location = $('#HiddenUrl').val();
                }, '/CompanyList.aspx');
            });
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenUrl" runat="server" Value="PollutionInfo/CompanyInfo/PICI_Company.aspx" />
        <ul><%= GetCity() %></ul>
        <ul><%= GetCompany() %></ul>
    </form>
</body>
</html>

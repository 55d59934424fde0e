<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpMenu.aspx.cs" Inherits="PollutionManageSystem.UpMenu" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>菜单</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script type="text/javascript">
        // 点击一级菜单,显示其二级菜单行
        $(function () {
            $('#divcaidan li').click(function () {
                $('#divcaidan li').attr('class', 'disselectli');
                $(this).attr('class', 'selectlis');
                $('#divcaidan2 ul').attr('class', 'sMenu');
                $('#s' + this.id.substring(1)).attr('class', 'sMenuCurrent');
            });
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <b>污染源管理系统</b>
        <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" style="float: right;">退出</asp:LinkButton>
        <%= GetMenu() %>
    </form>
</body>
</html>

<%@ Page Language="C#" %>
<html>
<head>
    <meta charset="utf-8" />
    <title>污染源管理系统</title>
    <script type="text/javascript">
        // 左侧企业列表:1 显示,其他值切换显示与隐藏
        function ShowOrHidden(show) {
            var middle = document.getElementById('middle');
            middle.cols = (show == 1 || middle.cols.indexOf('0,') == 0) ? '220,10,*' : '0,10,*';
        }
    </script>
</head>
<frameset rows="100,*,32" frameborder="0">
    <frame name="UpMenu" src="UpMenu.aspx" scrolling="no" />
    <frameset id="middle" cols="220,10,*" frameborder="0">
        <frame name="CompanyList" src="CompanyList.aspx" />
        <frame name="QieHuan" src="QieHuan.aspx" scrolling="no" />
        <frame name="MainFrame" src="Message.aspx" />
    </frameset>
    <frame name="DownTitle" src="DownTitle.aspx" scrolling="no" />
</frameset>
</html>

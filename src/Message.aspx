<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Message.aspx.cs" Inherits="PollutionManageSystem.Message" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>欢迎</title></head>
<body>
    <form id="form1" runat="server">
        <h2>欢迎使用污染源管理系统</h2>
        <p>请在左侧选择企业或排口,再从上方菜单打开功能页面。</p>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMUM_Data.aspx.cs" Inherits="PollutionManageSystem.SystemManage.UserManage.SMUM_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>用户管理</h3>
    </form>
</body>
</html>

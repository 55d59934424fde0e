<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMCM_Data.aspx.cs" Inherits="PollutionManageSystem.SystemManage.CodeManage.SMCM_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>基础代码管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>基础代码管理</h3>
    </form>
</body>
</html>

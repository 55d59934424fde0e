<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QieHuan.aspx.cs" Inherits="PollutionManageSystem.QieHuan" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>切换</title></head>
<body style="margin: 0; height: 100vh; background: #a4b3bd; cursor: pointer;" title="隐藏/显示企业列表" onclick="parent.ShowOrHidden();">
    <form id="form1" runat="server"></form>
</body>
</html>

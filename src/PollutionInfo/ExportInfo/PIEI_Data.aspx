<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PIEI_Data.aspx.cs" Inherits="PollutionManageSystem.PollutionInfo.ExportInfo.PIEI_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>排口信息</title>
    <link href="/Styles/site.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenExportID" runat="server" />
        <asp:HiddenField ID="HiddenExportType" runat="server" />
        <h3>排口信息</h3>
        <%= GetExportInfo() %>
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PICI_Company.aspx.cs" Inherits="PollutionManageSystem.PollutionInfo.CompanyInfo.PICI_Company" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>环评信息</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/Scripts/common.js"></script>
    <script type="text/javascript">
        // 点击文件名显示其图像
        $(document).on('click', '#files label', function () {
            $('#preview').attr('src', '/CompanyImage/' + this.title + '.png?' + new Date().getTime());
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="HiddenCompanyID" runat="server" />
        <h3>环评信息</h3>
        <%= GetCompanyInfo() %>
        <h3>环评文件</h3>
        <div id="files"><%= GetImageList() %></div>
        <img id="preview" alt="" />
    </form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DCMC_Data.aspx.cs" Inherits="PollutionManageSystem.DataCheck.ManualCorrection.DCMC_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>手工修正</title>
    <link href="/Styles/site.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        数据类型 <asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="1">小时</asp:ListItem>
            <asp:ListItem Value="2">日</asp:ListItem>
            <asp:ListItem Value="3">月</asp:ListItem>
        </asp:DropDownList>
        参数 <asp:DropDownList ID="Dl_Param" runat="server" />
        <asp:DropDownList ID="Dl_Year" runat="server">
            <asp:ListItem>2025</asp:ListItem>
            <asp:ListItem Selected="True">2026</asp:ListItem>
            <asp:ListItem>2027</asp:ListItem>
        </asp:DropDownList>年
        <asp:DropDownList ID="Dl_Month" runat="server">
            <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
            <asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem>
            <asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem>
            <asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem Selected="True">12</asp:ListItem>
        </asp:DropDownList>月
        <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
        <asp:GridView ID="GridView1" runat="server" />
        <asp:ImageButton ID="Ib_FirstPage" runat="server" AlternateText="首页" OnClick="Ib_FirstPage_Click" />
        <asp:ImageButton ID="Ib_UpPage" runat="server" AlternateText="上一页" OnClick="Ib_UpPage_Click" />
        <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="|" />
        <asp:ImageButton ID="Ib_DownPage" runat="server" AlternateText="下一页" OnClick="Ib_DownPage_Click" />
        <asp:ImageButton ID="Ib_LastPage" runat="server" AlternateText="末页" OnClick="Ib_LastPage_Click" />
    </form>
</body>
</html>

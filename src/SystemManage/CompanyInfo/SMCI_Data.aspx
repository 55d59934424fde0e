<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SMCI_Data.aspx.cs" Inherits="PollutionManageSystem.SystemManage.CompanyInfo.SMCI_Data" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>企业信息管理</title>
    <link href="/Styles/site.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>企业名称</td><td><asp:TextBox ID="Tb_Name" runat="server" /></td><td>组织机构代码</td><td><asp:TextBox ID="Tb_CompanyCode" runat="server" /></td></tr>
            <tr><td>企业注册地址</td><td><asp:TextBox ID="Tb_Address" runat="server" /></td><td>企业所在地区</td><td><asp:DropDownList ID="Dl_Country" runat="server"><asp:ListItem>南京市</asp:ListItem><asp:ListItem>苏州市</asp:ListItem><asp:ListItem>无锡市</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>企业纬度</td><td><asp:TextBox ID="Tb_Latitude" runat="server" /></td><td>企业经度</td><td><asp:TextBox ID="Tb_Longitude" runat="server" /></td></tr>
            <tr><td>注册类型</td><td><asp:DropDownList ID="Dl_RegType" runat="server"><asp:ListItem>国有</asp:ListItem><asp:ListItem>集体</asp:ListItem><asp:ListItem>私营</asp:ListItem><asp:ListItem>股份制</asp:ListItem><asp:ListItem>外资</asp:ListItem></asp:DropDownList></td><td>单位性质</td><td><asp:DropDownList ID="Dl_Type" runat="server"><asp:ListItem>企业</asp:ListItem><asp:ListItem>事业单位</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>企业规模</td><td><asp:DropDownList ID="Dl_Scale" runat="server"><asp:ListItem>大型</asp:ListItem><asp:ListItem>中型</asp:ListItem><asp:ListItem>小型</asp:ListItem></asp:DropDownList></td><td>所属行业</td><td><asp:DropDownList ID="Dl_Industry" runat="server"><asp:ListItem>化学原料制造</asp:ListItem><asp:ListItem>电力生产</asp:ListItem><asp:ListItem>造纸</asp:ListItem><asp:ListItem>纺织印染</asp:ListItem><asp:ListItem>钢铁冶炼</asp:ListItem></asp:DropDownList></td></tr>
            <tr><td>法人代表</td><td><asp:TextBox ID="Tb_LegalPerson" runat="server" /></td><td>法人电话</td><td><asp:TextBox ID="Tb_LegalPhone" runat="server" /></td></tr>
            <tr><td>投产日期</td><td><asp:TextBox ID="Tb_CommissoningDate" runat="server" /></td><td>开户行</td><td><asp:TextBox ID="Tb_Bank" runat="server" /></td></tr>
            <tr><td>银行账号</td><td><asp:TextBox ID="Tb_BankAccount" runat="server" /></td><td>企业负责人</td><td><asp:TextBox ID="Tb_Linkman" runat="server" /></td></tr>
            <tr><td>联系电话</td><td><asp:TextBox ID="Tb_OfficePhone" runat="server" /></td><td>移动电话</td><td><asp:TextBox ID="Tb_Mobile" runat="server" /></td></tr>
            <tr><td>传真</td><td><asp:TextBox ID="Tb_Fax" runat="server" /></td><td>电子邮箱</td><td><asp:TextBox ID="Tb_Email" runat="server" /></td></tr>
            <tr><td>企业首页</td><td><asp:TextBox ID="Tb_CompanyUrl" runat="server" /></td><td>邮政编码</td><td><asp:TextBox ID="Tb_Postalcode" runat="server" /></td></tr>
            <tr><td>环保英文</td><td><asp:TextBox ID="Tb_EPA" runat="server" /></td><td>环保人员数</td><td><asp:TextBox ID="Tb_EnvironmentalistCou" runat="server" /></td></tr>
            <tr><td>更新时间</td><td><asp:TextBox ID="Tb_UpdateTime" runat="server" ReadOnly="True" /></td></tr>
        </table>
        <asp:Button ID="Btn_Add" runat="server" Text="添加" OnClick="Btn_Add_Click" />
        <asp:Button ID="Btn_Alert" runat="server" Text="修改" OnClick="Btn_Alert_Click" />
        <asp:Button ID="Btn_Del" runat="server" Text="删除" OnClick="Btn_Del_Click" />
        <asp:Button ID="Btn_Cancel" runat="server" Text="取消" OnClick="Btn_Cancel_Click" />
    </form>
</body>
</html>

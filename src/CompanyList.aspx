<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyList.aspx.cs" Inherits="PollutionManageSystem.CompanyList" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>企业列表</title>
    <link href="/Styles/site.css" rel="stylesheet" />
    <script src="/lib/jquery.min.js"></script>
    <script src="/lib/dtree.js"></script>
    <script src="/Scripts/common.js"></script>
    <script type="text/javascript">
        // 选定的企业、排口与排口类型存入会话,再刷新主框架的当前页面
        function choose(company, outlet, type) {
            callPage('SetCurrentExport', { CompanyID: company, ExportID: outlet, ExportType: type }, function () {
                if (parent.MainFrame) parent.MainFrame.location.reload();
            }, '/CompanyList.aspx');
        }
        // 树节点:排口(标题为类型)直接选定,企业选定其第一个排口
        function dTreeClick(node, tree) {
            if (!node.icon) return;
            if (node.title) return choose(node.pid, node.id, node.title);
            for (var i = 0; i < tree.nodes.length; i++)
                if (tree.nodes[i].pid == node.id) return choose(node.id, tree.nodes[i].id, tree.nodes[i].title);
            choose(node.id, '', '');
        }
        function sublist(li, html) {
            li.children('ul').remove();
            li.append('<ul>' + html + '</ul>');
        }
        $(function () {
            callPage('Initial', {}, function (r) {
                var n = $.grep(d.nodes, function (o) { return o.id == r[1]; })[0];
                choose(r[0], r[1], n ? n.title : '');
            });
            $('#views a').click(function () {
                $('.view').hide();
                $('#' + $(this).attr('name')).show();
            });
            $(document).on('click', '.ImageCity, .LabelCity', function () {
                var li = $(this).parent();
                callPage('GetCityCompany', { city: li.find('.ImageCity').attr('title') }, function (r) {
                    var html = '';
                    for (var i = 0; i < r.length; i += 2)
                        html += '<li><img class="ImageCompany" name="' + r[i] + '" alt="no" src="../../Images/open.png" title="' + r[i + 1] + '"/>' + r[i + 1] + '</li>';
                    sublist(li, html);
                });
            });
            $(document).on('click', '.ImageCompany', function () {
                var li = $(this).parent(), id = this.name;
                callPage('GetExport', { CompanyID: id, ExportType: '污水' }, function (water) {
                    callPage('GetExport', { CompanyID: id, ExportType: '废气' }, function (gas) {
                        var html = '';
                        $.each([[water, '污水'], [gas, '废气']], function (k, t) {
                            for (var i = 0; i < t[0].length; i += 2)
                                html += '<li><a href="javascript:void(0)" onclick="choose(\'' + id + '\', \'' + t[0][i] + '\', \'' + t[1] + '\')">' + t[0][i + 1] + '</a></li>';
                        });
                        sublist(li, html);
                    });
                });
            });
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="views"><a href="#" name="tree">企业</a> | <a href="#" name="cityTree">区域</a> | <a href="#" name="list">列表</a></div>
        <div id="tree" class="view"><%= Initialize() %></div>
        <div id="cityTree" class="view" style="display: none;"><%= InitializeCity() %></div>
        <div id="list" class="view" style="display: none;">
            <ul><%= GetCity() %></ul>
            <ul><%= GetCompany() %></ul>
        </div>
    </form>
</body>
</html>

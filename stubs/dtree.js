/* Stand-in for the old dTree tree script that no registry serves: only the members CompanyList uses.
   new dTree(name); add(id, pid, name, url, title, target, icon, iconOpen); document.write(tree) writes the nodes
   under the root (pid -1) nested by pid (url and target are not used: every node is clicked through the page). A click on a node calls the page's dTreeClick(node, tree) if it has one. */
function dTree(name) {
    this.name = name;
    this.nodes = [];
    dTree[name] = this;
}
dTree.prototype.add = function (id, pid, name, url, title, target, icon, iconOpen) {
    this.nodes.push({ id: String(id), pid: String(pid), name: name, title: title, icon: icon, iconOpen: iconOpen });
};
dTree.prototype.html = function (pid) {
    var s = '';
    for (var i = 0; i < this.nodes.length; i++) {
        var n = this.nodes[i];
        if (n.pid != pid) continue;
        var children = this.html(n.id);
        s += '<div class="dTreeNode">' + ((children && n.iconOpen) || n.icon ? '<img src="' + ((children && n.iconOpen) || n.icon) + '" /> ' : '')
            + '<a href="javascript:void(0)"' + (n.title ? ' title="' + n.title + '"' : '')
            + ' onclick="dTree.click(\'' + this.name + '\', ' + i + ')">' + n.name + '</a><div class="clip">' + children + '</div></div>';
    }
    return s;
};
dTree.prototype.toString = function () {
    return '<div class="dtree">' + this.html('-1') + '</div>';
};
dTree.click = function (name, i) {
    if (window.dTreeClick) dTreeClick(dTree[name].nodes[i], dTree[name]);
};

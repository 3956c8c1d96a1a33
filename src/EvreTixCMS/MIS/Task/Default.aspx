<%@ Page Language="C#" CodeFile="Default.aspx.cs" Inherits="MIS_Task_Default" %>
<html>
<head runat="server"><title>我的任务</title></head>
<body>
<form id="form1" runat="server">
<a href="AddTasj.aspx">添加任务</a>
<p>
状态：<asp:DropDownList ID="drSta" runat="server">
    <asp:ListItem Value="">全部</asp:ListItem>
    <asp:ListItem Value="-3">待接收</asp:ListItem>
    <asp:ListItem Value="-2">已拒绝</asp:ListItem>
    <asp:ListItem Value="-1">待分派</asp:ListItem>
    <asp:ListItem Value="0">进行中</asp:ListItem>
    <asp:ListItem Value="1">待审核</asp:ListItem>
    <asp:ListItem Value="2">已完成</asp:ListItem>
    <asp:ListItem Value="3">已撤销</asp:ListItem>
</asp:DropDownList>
角色：<asp:DropDownList ID="drJor" runat="server">
    <asp:ListItem Value="0">全部</asp:ListItem>
    <asp:ListItem Value="1">我分派的</asp:ListItem>
    <asp:ListItem Value="2">我负责的</asp:ListItem>
    <asp:ListItem Value="3">我参与的</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="sech_Click" />
</p>
<table>
<tr><th>状态</th><th>任务</th><th>负责人</th><th>创建人</th><th>创建时间</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# GetStatus(Convert.ToInt32(Eval("ProStatus"))) %></td><td><a href="TaskView.aspx?ID=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Name")) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("Leader")) %></td><td><%# GetUName(Convert.ToInt32(Eval("UserID"))) %></td><td><%# Eval("ApplicationTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>
共<asp:Label ID="Allnum" runat="server" />条
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Prevpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageCount" runat="server" />页
每页<asp:Label ID="PageSize" runat="server" />条
转到<asp:DropDownList ID="DropDownList1" runat="server" />页
</p>
<h3>我的事件</h3>
<asp:Repeater ID="Repeater2" runat="server"><ItemTemplate>
<div><a href="TaskInfoView.aspx?TID=<%# Eval("ProID") %>&ID=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Title")) %></a></div>
</ItemTemplate></asp:Repeater>
</form>
</body>
</html>

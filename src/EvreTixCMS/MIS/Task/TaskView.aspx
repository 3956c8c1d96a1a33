<%@ Page Language="C#" CodeFile="TaskView.aspx.cs" Inherits="MIS_Task_TaskView" %>
<html>
<head runat="server"><title>查看任务</title></head>
<body>
<form id="form1" runat="server">
<p>任务：<asp:Label ID="lblName" runat="server" /></p>
<p>负责人：<asp:Label ID="lblLeader" runat="server" /></p>
<p>级别：<asp:Label ID="lblLevel" runat="server" /></p>
<p>创建人：<asp:Label ID="lblUserID" runat="server" /></p>
<p>状态：<asp:Label ID="lblProStatus" runat="server" /></p>
<p>参与人：<asp:Label ID="lblJoiner" runat="server" /></p>
<p>完成时间：<asp:Label ID="lblCompletionTime" runat="server" /></p>
<p>内容：<asp:Label ID="lblRequirements" runat="server" /></p>
<p>
<a href="AddTasj.aspx?ID=<%: Request.QueryString["ID"] %>">修改任务</a>
<a href="TaskEvent.aspx?TID=<%: Request.QueryString["ID"] %>">任务事件</a>
<a href="AddTaskInfo.aspx?TID=<%: Request.QueryString["ID"] %>">添加事件</a>
<a href="AddTotal.aspx?TID=<%: Request.QueryString["ID"] %>">任务总结</a>
<a href="Default.aspx">返回</a>
</p>
<h3>重要事件</h3>
<table>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# GetStatus(Convert.ToInt32(Eval("Status"))) %></td><td><%# GetType(Convert.ToInt32(Eval("Type"))) %></td><td><a href="TaskInfoView.aspx?TID=<%# Eval("ProID") %>&ID=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Title")) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("Inputer")) %></td><td><%# Eval("CreateTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>

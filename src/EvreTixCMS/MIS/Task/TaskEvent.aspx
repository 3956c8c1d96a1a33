<%@ Page Language="C#" CodeFile="TaskEvent.aspx.cs" Inherits="MIS_Task_TaskEvent" %>
<html>
<head runat="server"><title>任务事件</title></head>
<body>
<form method="get" action="TaskEvent.aspx">
<input type="hidden" name="TID" value="<%: Request.QueryString["TID"] %>" />
类型：<select name="Type">
    <option value="">全部</option>
    <option value="0">记录</option>
    <option value="2">计划</option>
    <option value="4">待办</option>
    <option value="6">求助</option>
    <option value="7">汇报</option>
    <option value="8">日志</option>
    <option value="9">消息</option>
    <option value="10">其他</option>
</select>
状态：<select name="sta">
    <option value="">全部</option>
    <option value="0">进行中</option>
    <option value="1">已完成</option>
</select>
标题：<input type="text" name="keys" />
<input type="submit" value="搜索" />
</form>
<p><a href="AddTaskInfo.aspx?TID=<%: Request.QueryString["TID"] %>">添加事件</a> <a href="TaskView.aspx?ID=<%: Request.QueryString["TID"] %>">返回任务</a></p>
<table>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# GetStatus(Convert.ToInt32(Eval("Status"))) %></td><td><%# GetType(Convert.ToInt32(Eval("Type"))) %></td><td><a href="TaskInfoView.aspx?TID=<%# Eval("ProID") %>&ID=<%# Eval("ID") %>"><%# HttpUtility.HtmlEncode(Eval("Title")) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("Inputer")) %></td><td><%# Eval("CreateTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</body>
</html>

<%@ Page Language="C#" CodeFile="TaskInfoView.aspx.cs" Inherits="MIS_Task_TaskInfoView" %>
<html>
<head runat="server"><title>查看事件</title></head>
<body>
<form id="form1" runat="server">
<p>任务：<asp:Label ID="lblName" runat="server" /></p>
<p>标题：<asp:Label ID="lblTitle" runat="server" /></p>
<p>状态：<asp:Label ID="lblProStatus" runat="server" /> <asp:LinkButton ID="lbtSet" runat="server" Text="设为已完成" OnClick="lbtSet_Click" /></p>
<p>时间：<asp:Label ID="lblCreateTime" runat="server" /></p>
<p>类型：<asp:Label ID="lblType" runat="server" /></p>
<p>级别：<asp:Label ID="lblLevel" runat="server" /></p>
<p>发布人：<asp:Label ID="lblInputer" runat="server" /></p>
<p>内容：<asp:Label ID="lblContent" runat="server" /></p>
<p>共享：<asp:Label ID="lblJoiner" runat="server" /></p>
<p>
<a href="AddTaskInfo.aspx?TID=<%: Request.QueryString["TID"] %>&ID=<%: Request.QueryString["ID"] %>">修改事件</a>
<a href="TaskView.aspx?ID=<%: Request.QueryString["TID"] %>">返回任务</a>
</p>
<h3>评论</h3>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<p><%# HttpUtility.HtmlEncode(Eval("Inputer")) %> <%# Eval("CreateTime") %><br /><%# HttpUtility.HtmlEncode(Eval("Content")) %></p>
</ItemTemplate></asp:Repeater>
<p>
共<asp:Label ID="Allnum" runat="server" />条
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Prevpage" runat="server" /> <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageCount" runat="server" />页
每页<asp:Label ID="PageSize" runat="server" />条
转到<asp:DropDownList ID="DropDownList1" runat="server" />页
</p>
<asp:TextBox ID="TextProContent" runat="server" TextMode="MultiLine" />
<asp:Button ID="Button1" runat="server" Text="发表评论" OnClick="Button_Click" />
</form>
</body>
</html>

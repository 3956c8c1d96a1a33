<%@ Page Language="C#" Src="AddTaskInfo.aspx.cs" Inherits="MIS_Task_AddTaskInfo" %>
<html>
<head runat="server"><title>任务事件</title></head>
<body>
<form id="form1" runat="server">
<p>任务：<asp:Label ID="lblName" runat="server" /></p>
<p>类型：<asp:DropDownList ID="drType" runat="server">
    <asp:ListItem Value="0">记录</asp:ListItem>
    <asp:ListItem Value="2">计划</asp:ListItem>
    <asp:ListItem Value="4">待办</asp:ListItem>
    <asp:ListItem Value="6">求助</asp:ListItem>
    <asp:ListItem Value="7">汇报</asp:ListItem>
    <asp:ListItem Value="8">日志</asp:ListItem>
    <asp:ListItem Value="9">消息</asp:ListItem>
    <asp:ListItem Value="10">其他</asp:ListItem>
</asp:DropDownList></p>
<p>标题：<asp:TextBox ID="txtTitle" runat="server" /></p>
<p>内容：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></p>
<p>级别：<asp:DropDownList ID="drLevel" runat="server">
    <asp:ListItem Value="0">不重要不紧急</asp:ListItem>
    <asp:ListItem Value="1">重要</asp:ListItem>
    <asp:ListItem Value="2">紧急</asp:ListItem>
    <asp:ListItem Value="3">重要且紧急</asp:ListItem>
</asp:DropDownList></p>
<p>附件：<asp:FileUpload ID="files" runat="server" /></p>
<p><asp:CheckBox ID="ckElit" runat="server" Text="重要事件" /></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="concle" runat="server" Text="取消" OnClientClick="history.back();return false;" />
</form>
</body>
</html>

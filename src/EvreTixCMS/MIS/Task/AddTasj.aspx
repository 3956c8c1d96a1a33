<%@ Page Language="C#" CodeFile="AddTasj.aspx.cs" Inherits="MIS_Task_AddTasj" %>
<html>
<head runat="server"><title>添加任务</title></head>
<body>
<form id="form1" runat="server">
<p>任务标题：<asp:TextBox ID="TextProName" runat="server" /> <asp:Label ID="LblMessage" runat="server" /></p>
<p>任务内容：<asp:TextBox ID="TextProContent" runat="server" TextMode="MultiLine" /></p>
<p>完成时间：<asp:TextBox ID="TextEndDate" runat="server" /></p>
<p>负责人：<asp:TextBox ID="TextInputer" runat="server" /></p>
<p>参与人：<asp:TextBox ID="TextJoiner" runat="server" /></p>
<p>级别：<asp:DropDownList ID="DrProLevel" runat="server">
    <asp:ListItem Value="0">不重要不紧急</asp:ListItem>
    <asp:ListItem Value="1">重要</asp:ListItem>
    <asp:ListItem Value="2">紧急</asp:ListItem>
    <asp:ListItem Value="3">重要且紧急</asp:ListItem>
</asp:DropDownList></p>
<p>附件：<asp:FileUpload ID="Files" runat="server" /> <asp:Label ID="lbMsg" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button_Click" />
<a href="Default.aspx">返回</a>
</form>
</body>
</html>

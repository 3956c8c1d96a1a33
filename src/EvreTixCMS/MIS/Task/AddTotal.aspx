<%@ Page Language="C#" Inherits="MIS_Task_AddTotal" %>
<html>
<head runat="server"><title>任务总结</title></head>
<body>
<form id="form1" runat="server">
<p>任务：<asp:Label ID="lblName" runat="server" /> <asp:Label ID="lblType" runat="server" Text="总结" /></p>
<p>内容：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" /></p>
<p>附件：<asp:FileUpload ID="files" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="concle" runat="server" Text="取消" OnClientClick="history.back();return false;" />
</form>
</body>
</html>

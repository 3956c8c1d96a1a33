<%-- Stand-in for the CMS's sign-in: a user name alone signs in. --%>
<%@ Page Language="C#" CodeFile="Login.aspx.cs" Inherits="User_Login" %>
<html>
<head runat="server"><title>登录</title></head>
<body>
<form id="form1" runat="server">
用户名：<asp:TextBox ID="TxtUserName" runat="server" />
<asp:Button ID="BtnLogin" runat="server" Text="登录" OnClick="Button_Click" />
<asp:Label ID="LblMessage" runat="server" />
</form>
</body>
</html>

<%@ Page language="c#" Inherits="veldaza.publicLogin" %>
<html><head><title>用户登录</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<h3><asp:Label id="lb_project" runat="server" /></h3>
		用户名：<asp:TextBox id="TbUserName" runat="server" /><br>
		密　码：<asp:TextBox id="TbPass" runat="server" TextMode="Password" /><br>
		<asp:Button id="Btn_Login" runat="server" Text="登录" />
		<asp:Button id="Btn_Cancel" runat="server" Text="取消" />
		<asp:Button id="Btn_Register" runat="server" Text="注册" />
	</form>
</body></html>

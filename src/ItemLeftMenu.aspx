<%@ Page language="c#" Inherits="veldaza.ItemLeftMenu" %>
<html><head><title>栏目菜单</title></head>
<body>
	<form id="Form1" method="post" runat="server">
	<% if (HasLeftMenu) { %>
		<asp:Label id="Label1" runat="server" Font-Bold="True" />
		<asp:DataList id="DataList_LeftMenu" runat="server">
			<ItemTemplate><asp:HyperLink id="HyperLink1" runat="server" /><asp:Panel id="Panel1" runat="server" /></ItemTemplate>
		</asp:DataList>
	<% } %>
	</form>
</body></html>

<%@ Page language="c#" Inherits="veldaza.PageTop" %>
<html><head><title>导航菜单</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<asp:DataList id="DataList_Menu" runat="server" RepeatDirection="Horizontal">
			<ItemTemplate><asp:HyperLink id="HyperLink1" runat="server" /></ItemTemplate>
		</asp:DataList>
		<asp:LinkButton id="LB_Logout" runat="server" />
		<asp:TextBox id="txtSearch" runat="server" />
		<asp:ImageButton id="IBtn_Search" runat="server" AlternateText="搜索" />
	</form>
</body></html>

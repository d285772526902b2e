<%@ Page language="c#" Inherits="veldaza.Search" %>
<html><head><title>站内搜索</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<asp:DropDownList id="txtType" runat="server">
			<asp:ListItem Value="NULL">全部</asp:ListItem>
			<asp:ListItem Value="TZGG">通知公告</asp:ListItem>
			<asp:ListItem Value="ZXWJ">最新文件</asp:ListItem>
			<asp:ListItem Value="BGT">业务办理</asp:ListItem>
			<asp:ListItem Value="QYCX">企业查询</asp:ListItem>
		</asp:DropDownList>
		<asp:TextBox id="txtSearch" runat="server" />
		<asp:ImageButton id="IBtn_Search" runat="server" AlternateText="搜索" />
		<p>在“<%= sTypeText %>”中搜索“<%= Server.HtmlEncode(sKey) %>”：</p>
		<asp:DataList id="ResultsList" runat="server">
			<ItemTemplate>
				<a href='webui/Content.aspx?text=<%# Server.UrlEncode(Eval("info_biaoti").ToString()) %>' target="_blank"><%# SetColor(Eval("info_biaoti"), "0") %></a>
				<div><%# SetColor(SetStrLength(SetHtml(Eval("info_neirong")), "0"), "0") %></div>
				<div>作者：<%# SetDefault(Eval("info_zuozhe")) %>　发布时间：<%# Eval("info_fabushijian", "{0:yyyy-MM-dd}") %></div>
			</ItemTemplate>
		</asp:DataList>
		共 <asp:Label id="lblRecNum" runat="server" /> 条，第 <asp:Label id="lblCurPageNO" runat="server" /> 页 / 共 <asp:Label id="lblPageNum" runat="server" /> 页
		<asp:Button id="btnPreview" runat="server" Text="上一页" />
		<asp:Button id="btnNext" runat="server" Text="下一页" />
	</form>
</body></html>

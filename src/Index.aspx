<%@ Page language="c#" Inherits="veldaza.index" %>
<html><head><title>首页</title></head>
<body id="Index">
	<iframe name="PageTop" src="PageTop.aspx" width="100%" height="100" frameborder="0" scrolling="no"></iframe>
	<form id="Form1" method="post" runat="server">
		<asp:TextBox id="txtSearch" runat="server" />
		<asp:ImageButton id="IB_Shearch" runat="server" AlternateText="搜索" />
		<h3>通知公告</h3>
		<asp:DataGrid id="NoticeGrid" runat="server" AutoGenerateColumns="False" ShowHeader="False">
			<Columns><asp:TemplateColumn><ItemTemplate>
				<a href='webui/Content.aspx?text=<%# Server.UrlEncode(Eval("info_biaoti").ToString()) %>' target="_blank"><%# GetSubString(Eval("info_biaoti"), 30) %></a>
				<asp:Label runat="server" ForeColor="Red" Text="new" Visible='<%# GetImgVisible(Eval("info_fabushijian"), 3) %>' />
			</ItemTemplate></asp:TemplateColumn></Columns>
		</asp:DataGrid>
		<h3>最新文件</h3>
		<asp:DataGrid id="LatestFilesGrid" runat="server" AutoGenerateColumns="False" ShowHeader="False">
			<Columns><asp:TemplateColumn><ItemTemplate>
				<a href='webui/Content.aspx?text=<%# Server.UrlEncode(Eval("info_biaoti").ToString()) %>' target="_blank"><%# GetSubString(Eval("info_biaoti"), 30) %></a>
				<asp:Label runat="server" ForeColor="Red" Text="new" Visible='<%# GetImgVisible(Eval("info_fabushijian"), 3) %>' />
			</ItemTemplate></asp:TemplateColumn></Columns>
		</asp:DataGrid>
		<h3>业务办理</h3>
		<asp:DataGrid id="DataGrid_BGT" runat="server" AutoGenerateColumns="False" ShowHeader="False">
			<Columns><asp:TemplateColumn><ItemTemplate>
				<a href='webui/Content.aspx?text=<%# Server.UrlEncode(Eval("info_biaoti").ToString()) %>' target="_blank"><%# GetSubString(Eval("info_biaoti"), 30) %></a>
				<asp:Label runat="server" ForeColor="Red" Text="new" Visible='<%# GetImgVisible(Eval("info_fabushijian"), 3) %>' />
			</ItemTemplate></asp:TemplateColumn></Columns>
		</asp:DataGrid>
		<h3>企业查询</h3>
		<asp:DataGrid id="EnterpriseQueryGrid" runat="server" AutoGenerateColumns="False" ShowHeader="False">
			<Columns><asp:TemplateColumn><ItemTemplate>
				<a href='webui/Content.aspx?text=<%# Server.UrlEncode(Eval("info_biaoti").ToString()) %>' target="_blank"><%# GetSubString(Eval("info_biaoti"), 30) %></a>
				<asp:Label runat="server" ForeColor="Red" Text="new" Visible='<%# GetImgVisible(Eval("info_fabushijian"), 3) %>' />
			</ItemTemplate></asp:TemplateColumn></Columns>
		</asp:DataGrid>
	</form>
</body></html>

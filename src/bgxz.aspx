<%@ Page language="c#" Inherits="veldaza.bgxz" %>
<%@ Register TagPrefix="cc1" Namespace="SkySword.Web.UI" Assembly="stubs" %>
<html><head><title>下载中心</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		文件名：<asp:TextBox id="TB_FileName" runat="server" />
		部门：<asp:DropDownList id="DL_SSDW" runat="server"><asp:ListItem Value="">全部</asp:ListItem></asp:DropDownList>
		<asp:ImageButton id="IB_Shearch" runat="server" AlternateText="搜索" />
		<cc1:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn HeaderText="文件名" DataField="FileName" />
				<asp:BoundColumn HeaderText="部门" DataField="DeptCode" />
				<asp:BoundColumn HeaderText="上传时间" DataField="UploadTime" DataFormatString="{0:yyyy-MM-dd}" />
				<asp:HyperLinkColumn HeaderText="下载" Text="下载" Target="_blank" />
			</Columns>
		</cc1:PowerDataGrid>
	</form>
</body></html>

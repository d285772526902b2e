<%@ Page language="c#" Inherits="veldaza.Cxzl_List" %>
<%@ Register TagPrefix="cc1" Namespace="SkySword.Web.UI" Assembly="stubs" %>
<html><head><title>诚信资料</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<cc1:PowerDataGrid id="MyDataGrid" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:BoundColumn HeaderText="类别" DataField="infotype" />
				<asp:HyperLinkColumn HeaderText="内容" DataTextField="info" DataNavigateUrlField="Infourl" DataNavigateUrlFormatString="../{0}" Target="_blank" />
				<asp:BoundColumn HeaderText="日期" DataField="infodate" DataFormatString="{0:yyyy-MM-dd}" />
			</Columns>
		</cc1:PowerDataGrid>
	</form>
</body></html>

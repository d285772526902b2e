<%@ Page language="c#" Inherits="veldaza.WebUI.ZZBZ_SG" %>
<%@ Register TagPrefix="cc1" Namespace="SkySword.Web.UI" Assembly="stubs" %>
<%@ Register TagPrefix="uc" TagName="head" Src="../SiteClient/head.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="../SiteClient/Foot.ascx" %>
<html><head><title>资质标准</title></head>
<body>
	<uc:head runat="server" />
	<form id="Form1" method="post" runat="server">
		<asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="True" />
		<asp:RadioButton id="rbZZBZ_1" runat="server" GroupName="ZZBZ" Text="施工总承包" AutoPostBack="True" />
		<asp:RadioButton id="rbZZBZ_2" runat="server" GroupName="ZZBZ" Text="专业承包" AutoPostBack="True" />
		<asp:RadioButton id="rbZZBZ_3" runat="server" GroupName="ZZBZ" Text="劳务分包" AutoPostBack="True" />
		<br>标题：<asp:TextBox id="TB_info_biaoti" runat="server" />
		<asp:PlaceHolder id="PlaceHolder1" runat="server">作者：<asp:TextBox id="info_zuozhe" runat="server" /></asp:PlaceHolder>
		<asp:ImageButton id="btnSubmit" runat="server" AlternateText="查询" />
		<cc1:PowerDataGrid id="dbList" runat="server" AutoGenerateColumns="False">
			<Columns>
				<asp:HyperLinkColumn HeaderText="标题" DataTextField="info_biaoti" DataNavigateUrlField="info_biaoti" DataNavigateUrlFormatString="Content.aspx?text={0}" Target="_blank" />
				<asp:BoundColumn HeaderText="发布时间" DataField="info_fabushijian" DataFormatString="{0:yyyy-MM-dd}" />
			</Columns>
		</cc1:PowerDataGrid>
	</form>
	<uc:foot runat="server" />
</body></html>

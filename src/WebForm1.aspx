<%@ Page language="c#" Inherits="veldaza.WebForm1" %>
<%@ Register TagPrefix="lion" Namespace="Lion.Data.Library.HtmlEditor" Assembly="stubs" %>
<html><head><title>WebForm1</title></head>
<body>
	<form id="Form1" method="post" runat="server">
		<asp:RadioButton id="RadioButton1" runat="server" GroupName="Radio" Text="RadioButton1" AutoPostBack="True" />
		<asp:RadioButton id="RadioButton2" runat="server" GroupName="Radio" Text="RadioButton2" />
		<asp:Panel id="Panel1" runat="server"><lion:HtmlEditor id="HtmlEditor1" runat="server" /></asp:Panel>
	</form>
</body></html>

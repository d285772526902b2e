<%@ Page language="c#" Inherits="veldaza.WebUI.Content" %>
<%@ Register TagPrefix="uc" TagName="head" Src="../SiteClient/head.ascx" %>
<%@ Register TagPrefix="uc" TagName="foot" Src="../SiteClient/Foot.ascx" %>
<html><head><title><%= title %></title></head>
<body>
	<uc:head runat="server" />
	<h2><%= title %></h2>
	<div><%= neiRong %></div>
	<uc:foot runat="server" />
</body></html>

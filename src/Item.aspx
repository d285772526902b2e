<%@ Page language="c#" Inherits="veldaza.Item" %>
<html><head><title>栏目</title></head>
<frameset rows="100,*" frameborder="0">
	<frame name="PageTop" src="<%= virtualPath %>PageTop.aspx" scrolling="no">
	<frameset cols="200,*">
		<frame name="LeftMenu" src="<%= virtualPath %>ItemLeftMenu.aspx?DO=<%= Server.UrlEncode(Request["DO"]) %>">
		<frame name="Main" src="<%= iframe_url %>">
	</frameset>
</frameset>
</html>

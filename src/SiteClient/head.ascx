<%@ Control language="c#" Inherits="veldaza.SiteClient.Head" %>
<div id="head"><h1>市建设局</h1><a href="../Index.aspx">首页</a></div>

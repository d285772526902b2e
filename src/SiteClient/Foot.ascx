<%@ Control language="c#" Inherits="veldaza.SiteClient.Foot" %>
<div id="foot">版权所有 © 市建设局</div>

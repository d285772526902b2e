<%@ Page language="c#" Inherits="Site.WebUI.BlankPage" %>
<html><head><title></title></head><body></body></html>

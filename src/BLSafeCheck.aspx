<%@ Page language="c#" Inherits="veldaza.BLSafeCheck" %>
<html><head><title>安全检查</title></head>
<body>您输入的内容含有非法字符，已被拒绝。</body></html>

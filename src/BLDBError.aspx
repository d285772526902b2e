<%@ Page language="c#" Inherits="veldaza.BLDBError" %>
<html><head><title>数据库错误</title></head>
<body>数据库访问出错，请稍后再试。</body></html>

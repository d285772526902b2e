<%@ Application Inherits="veldaza.Global" %>

<%@ Page Language="C#" Inherits="XmlParsingDom2.Default" %>
<html>
<body>
  <form id="form1" runat="server"></form>
</body>
</html>

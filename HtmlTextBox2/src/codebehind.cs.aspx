<%@ Page Language="C#" AutoEventWireup="false" Inherits="HtmlTextBox2.codebehind" %>
<html>
<head><title>Code-behind toolbar</title></head>
<body>
	<form runat="server">
		<htb:Editor id="editor1" runat="server" />
	</form>
</body>
</html>

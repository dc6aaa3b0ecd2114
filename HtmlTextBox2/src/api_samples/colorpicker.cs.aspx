<%@ Page Language="C#" AutoEventWireup="false" Inherits="HtmlTextBox2.api_samples.colorpicker_cs" %>
<html>
<head><title>colorpicker</title></head>
<body>
	<form runat="server">
		<htb:Editor id="EditBox" runat="server" />
	</form>
</body>
</html>

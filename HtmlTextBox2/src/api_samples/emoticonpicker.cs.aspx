<%@ Page Language="C#" AutoEventWireup="false" Inherits="HtmlTextBox2.api_samples.emoticonpicker_cs" %>
<html>
<head><title>emoticonpicker</title></head>
<body>
	<form runat="server">
		<htb:Editor id="EditBox" runat="server" />
	</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="false" Inherits="HtmlTextBox2.api_samples.templatemanager_cs" %>
<html>
<head><title>templatemanager</title></head>
<body>
	<form runat="server">
		<asp:Panel id="test" runat="server">
			<htb:Editor id="EditBox" runat="server" />
		</asp:Panel>
	</form>
</body>
</html>

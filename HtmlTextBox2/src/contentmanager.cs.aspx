<%@ Page Language="C#" AutoEventWireup="false" Inherits="HtmlTextBox2.contentmanager" %>
<%@ Register TagPrefix="uc" TagName="contentviewer" Src="contentviewer.cs.ascx" %>
<html>
<head><title>Content manager</title></head>
<body>
	<form runat="server">
		<p>
			<asp:DropDownList id="ddlContentList" runat="server" AutoPostBack="true" />
			<asp:LinkButton id="lbtAddNew" runat="server" Text="Add new" />
			<asp:LinkButton id="lbtDeleteSelected" runat="server" Text="Delete selected" />
		</p>
		<p><asp:Label id="lblMessage" runat="server" /></p>
		<p>Code: <asp:TextBox id="txbCode" runat="server" /> Title: <asp:TextBox id="txbTitle" runat="server" /></p>
		<htb:Editor id="htbContent" runat="server" />
		<p>
			<asp:Button id="btnUpdate" runat="server" Text="Update" />
			<asp:Button id="btnCancel" runat="server" Text="Cancel" />
			<asp:Button id="btnPreview" runat="server" Text="Preview" />
		</p>
		<asp:Panel id="pnlPreview" runat="server">
			<asp:Label id="lblPreview" runat="server" Text="Preview" />
			<uc:contentviewer id="ucContentViewer" runat="server" />
			<asp:LinkButton id="lbnHidePreview" runat="server" Text="Hide preview" />
		</asp:Panel>
	</form>
</body>
</html>

<%@ Application Language="C#" %>
<script runat="server">
	void Application_Start(object sender, EventArgs e)
	{
		this.Application["ConnectionString"] = System.Configuration.ConfigurationManager.ConnectionStrings["HtmlTextBox2"].ConnectionString;
	}
</script>

using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ActiveUp.WebControls.HtmlTextBox.Tools;
using System.Text;

namespace HtmlTextBox2.api_samples
{
	/// <summary>
	/// Codebehind class for the templatemanager.cs sample ASP.Net Page
	/// </summary>
	public class templatemanager_cs : Page
	{
		protected System.Web.UI.WebControls.Panel test;
		protected ActiveUp.WebControls.HtmlTextBox.Editor EditBox;

		private void Page_Load(object sender, System.EventArgs e)
		{
			TemplateManager templates = new TemplateManager();
			templates.Files.Add("Demo Template", this.Server.MapPath("template01.htm"), 131313L);
			templates.Files.Add("Newsletter Template", this.Server.MapPath("template02.htm"), 1313L);
			templates.Files.Add("Press Release", this.Server.MapPath("template03.htm"), 343413L);
			templates.Encoding = Encoding.Default;
			

			this.EditBox.EnsureToolsCreated();
			this.EditBox.Toolbars[0].Tools.Add(templates);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// DataSource control setup designer method. DO NOT MODIFY
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}

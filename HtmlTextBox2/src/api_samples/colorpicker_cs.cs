using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ActiveUp.WebControls.HtmlTextBox.Tools;

namespace HtmlTextBox2.api_samples
{
	/// <summary>
	/// Codebehind class for the colorpicker.cs sample ASP.Net Page
	/// </summary>
	public class colorpicker_cs : Page
	{
		protected ActiveUp.WebControls.HtmlTextBox.Editor EditBox;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.EditBox.EnsureToolsCreated();
			this.EditBox.Toolbars[0].Tools.Add(new ColorPicker());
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

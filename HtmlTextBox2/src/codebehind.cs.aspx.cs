/*
 * Builds the editor's toolbar in code. A toolbar is added, then a fixed sequence of predefined
 * formatting, clipboard, list, alignment and insert tools is appended to the first toolbar,
 * followed by an image tool set up with three browsable directories. InitializeComponent, called
 * from OnInit, attaches Page_Load to the Load event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace HtmlTextBox2
{
	/// <summary>
	/// Codebehind class for the codebehind.cs.aspx sample ASP.Net Page
	/// </summary>
	public class codebehind : Page
	{
		/// <summary>
		/// Every tool below is added to this editor's toolbars.
		/// </summary>
		protected ActiveUp.WebControls.HtmlTextBox.Editor editor1;
		
		/// <summary>
		/// Runs on each request, postbacks included, because there is no IsPostBack check, so the
		/// toolbar and its tools are built again every time.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			editor1.Toolbars.Add("TEST");
			// All later calls use index 0. The tools land on the toolbar just added only when the
			// editor starts with no toolbars; otherwise they go to the existing first toolbar.
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Bold);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Italic );
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Underline);
			// Separator entries are added between the groups of related tools.
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Separator);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Cut);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Copy);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Paste);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Separator);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Superscript);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Subscript);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.ForeColor);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.BackColor);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Separator);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.OrderedList);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.UnorderedList);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Outdent);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Indent); 
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Separator);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.JustifyLeft);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.JustifyCenter);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.JustifyRight);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.JustifyFull);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.CreateLink);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Email);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Table);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.Rule);
			editor1.Toolbars[0].Tools.Add(ActiveUp.WebControls.HtmlTextBox.PredefinedTool.DateValue);

			// The image tool gets three named directories. Each Add pairs a server file-system
			// path with the matching relative URL; the path is built by mapping the application
			// root and appending a backslash-separated subfolder. For example, if the root maps to
			// C:\site, Logos uses C:\site\library\logos and library/logos/.
			ActiveUp.WebControls.HtmlTextBox.Tools.Image image = new ActiveUp.WebControls.HtmlTextBox.Tools.Image();
			image.Directories.Add("Logos",Server.MapPath(Request.ApplicationPath) + "\\library\\logos","library/logos/");
			image.Directories.Add("Pictures",Server.MapPath(Request.ApplicationPath) + "\\library\\pictures","library/pictures/");
			image.Directories.Add("Emoticons",Server.MapPath(Request.ApplicationPath) + "\\library\\emoticons","library/emoticons/");
			editor1.Toolbars[0].Tools.Add(image);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the Load handler is attached during
			// initialization, ahead of the Load phase that calls Page_Load.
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

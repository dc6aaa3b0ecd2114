using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

[assembly: WebResource("ActiveUp.WebControls.HtmlTextBox.Editor.js", "text/javascript")]

namespace ActiveUp.WebControls.HtmlTextBox
{
	/// <summary>
	/// WYSIWYG HTML editor: an editable area under its toolbars, posted with the form.
	/// </summary>
	public class Editor : Control, IPostBackDataHandler
	{
		#region Variables
		private ToolbarCollection _toolbars = new ToolbarCollection();
		#endregion

		#region Properties
		/// <summary>
		/// The HTML content, as posted.
		/// </summary>
		public string Text
		{
			get
			{
				return (string)this.ViewState["Text"] ?? string.Empty;
			}
			set
			{
				this.ViewState["Text"] = value;
			}
		}

		/// <summary>
		/// The content converted to XHTML.
		/// </summary>
		public string Xhtml
		{
			get
			{
				return new XhtmlParser().ParseText(this.Text);
			}
		}

		/// <summary>
		/// The toolbars, shown in order above the editable area.
		/// </summary>
		public ToolbarCollection Toolbars
		{
			get
			{
				return this._toolbars;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates the default toolbar, holding every predefined tool, when no toolbar has been added.
		/// </summary>
		public void EnsureToolsCreated()
		{
			if (this._toolbars.Count == 0)
			{
				Toolbar toolbar = this._toolbars.Add("Default");
				foreach (PredefinedTool tool in Enum.GetValues(typeof(PredefinedTool)))
					toolbar.Tools.Add(tool);
			}
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			this.Text = postCollection[postDataKey];
			return false;
		}

		public void RaisePostDataChangedEvent()
		{
		}
		#endregion

		#region Rendering
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			this.Page.ClientScript.RegisterClientScriptResource(typeof(Editor), "ActiveUp.WebControls.HtmlTextBox.Editor.js");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			this.EnsureToolsCreated();
			foreach (Toolbar toolbar in this._toolbars)
			{
				writer.Write("<div title=\"{0}\">", HttpUtility.HtmlAttributeEncode(toolbar.Name));
				foreach (Tool tool in toolbar.Tools)
					tool.Render(writer, this);
				writer.Write("</div>");
			}
			writer.Write("<div id=\"{0}\" contenteditable=\"true\" style=\"border:1px solid gray;min-height:200px\" onkeyup=\"htb_keep(this)\" onmouseup=\"htb_keep(this)\" oninput=\"htb_save(this)\">{1}</div>", this.ClientID, this.Text);
			writer.Write("<input type=\"hidden\" id=\"{0}_Text\" name=\"{1}\" value=\"{2}\" />", this.ClientID, this.UniqueID, HttpUtility.HtmlAttributeEncode(this.Text));
		}
		#endregion
	}
}

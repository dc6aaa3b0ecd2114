using System.Web.UI;

namespace HtmlTextBox2
{
	/// <summary>
	/// Codebehind class for the contentviewer.cs.ascx user control: shows a content's title, code and HTML.
	/// </summary>
	public class contentviewer : UserControl
	{
		public string Code { get; set; }

		public string Title { get; set; }

		public string Content { get; set; }
	}
}

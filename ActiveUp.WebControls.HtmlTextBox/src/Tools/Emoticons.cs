using System.Web;
using System.Web.UI;

namespace ActiveUp.WebControls.HtmlTextBox.Tools
{
	/// <summary>
	/// The images of a folder, each inserted at the caret when clicked.
	/// </summary>
	public class Emoticons : Tool
	{
		#region Properties
		/// <summary>
		/// URL of the folder, relative to the page.
		/// </summary>
		public string ImagesDir { get; set; }
		#endregion

		#region Rendering
		public override void Render(HtmlTextWriter writer, Editor editor)
		{
			foreach (string file in GetImageFiles(editor.Page.MapPath(this.ImagesDir)))
				writer.Write("<img src=\"{0}\" alt=\"{1}\" style=\"cursor:pointer\" onclick=\"htb_exec('{2}','insertImage',this.src)\" />", HttpUtility.HtmlAttributeEncode(this.ImagesDir + file), HttpUtility.HtmlAttributeEncode(file), editor.ClientID);
		}
		#endregion
	}
}

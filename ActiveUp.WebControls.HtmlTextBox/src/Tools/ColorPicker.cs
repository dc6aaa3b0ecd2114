using System.Web.UI;

namespace ActiveUp.WebControls.HtmlTextBox.Tools
{
	/// <summary>
	/// A colour chooser that sets the colour of the selected text.
	/// </summary>
	public class ColorPicker : Tool
	{
		public override void Render(HtmlTextWriter writer, Editor editor)
		{
			writer.Write("<input type=\"color\" title=\"Colour\" onchange=\"htb_exec('{0}','foreColor',this.value)\" />", editor.ClientID);
		}
	}
}

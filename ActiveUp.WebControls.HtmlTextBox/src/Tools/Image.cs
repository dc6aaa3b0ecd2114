using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace ActiveUp.WebControls.HtmlTextBox.Tools
{
	/// <summary>
	/// Inserts an image chosen from the files of named folders.
	/// </summary>
	public class Image : Tool
	{
		#region Properties
		public ImageDirectoryCollection Directories { get; } = new ImageDirectoryCollection();
		#endregion

		#region Rendering
		public override void Render(HtmlTextWriter writer, Editor editor)
		{
			writer.Write("<select onchange=\"htb_choose('{0}','insertImage',this)\"><option value=\"\">Image</option>", editor.ClientID);
			foreach (ImageDirectory directory in this.Directories)
			{
				writer.Write("<optgroup label=\"{0}\">", HttpUtility.HtmlAttributeEncode(directory.Name));
				foreach (string file in GetImageFiles(directory.Path))
					writer.Write("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlAttributeEncode(directory.Url + file), HttpUtility.HtmlEncode(file));
				writer.Write("</optgroup>");
			}
			writer.Write("</select>");
		}
		#endregion
	}

	/// <summary>
	/// A named folder of images, by its physical path and the URL it is reached at.
	/// </summary>
	public class ImageDirectory
	{
		public string Name { get; set; }

		public string Path { get; set; }

		public string Url { get; set; }
	}

	/// <summary>
	/// The folders of an Image tool.
	/// </summary>
	public class ImageDirectoryCollection : List<ImageDirectory>
	{
		public void Add(string name, string path, string url)
		{
			this.Add(new ImageDirectory { Name = name, Path = path, Url = url });
		}
	}
}

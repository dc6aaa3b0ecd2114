/*
 * Renders the Image and TemplateManager tools inside an Editor, feeding them throwaway temporary
 * files.
 */
using System;
using System.IO;
using System.Text;
using System.Web.UI;
using ActiveUp.WebControls.HtmlTextBox;
using Xunit;

namespace HtmlTextBox.Tests
{
	/// <summary>
	/// The tools of the Tools namespace, rendered in-process.
	/// </summary>
	public class ToolTests
	{
		[Fact]
		public void ImageToolOffersTheImagesOfEachFolder()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
			File.WriteAllText(Path.Combine(folder, "b.png"), "");
			File.WriteAllText(Path.Combine(folder, "a.GIF"), "");
			// GetImageFiles lowercases extensions, so a.GIF is listed and notes.txt is not; the
			// ordinal sort puts a.GIF before b.png.
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
			ActiveUp.WebControls.HtmlTextBox.Tools.Image image = new ActiveUp.WebControls.HtmlTextBox.Tools.Image();
			image.Directories.Add("Logos", folder, "library/logos/");
			Editor editor = new Editor();
			editor.ID = "editor1";
			editor.Toolbars.Add("TEST").Tools.Add(image);

			Assert.Contains("<select onchange=\"htb_choose('editor1','insertImage',this)\"><option value=\"\">Image</option><optgroup label=\"Logos\"><option value=\"library/logos/a.GIF\">a.GIF</option><option value=\"library/logos/b.png\">b.png</option></optgroup></select>", EditorTests.Render(editor));
		}

		[Fact]
		public void TemplateManagerOffersTemplatesReadWithItsEncoding()
		{
			string path = Path.GetTempFileName();
			// Written as ISO-8859-1, so the tool must read it with the same encoding, set below,
			// to get é back.
			File.WriteAllText(path, "<p>Caf\u00e9</p>", Encoding.GetEncoding("iso-8859-1"));
			ActiveUp.WebControls.HtmlTextBox.Tools.TemplateManager templates = new ActiveUp.WebControls.HtmlTextBox.Tools.TemplateManager();
			templates.Files.Add("Demo Template", path, 131313L);
			templates.Encoding = Encoding.GetEncoding("iso-8859-1");
			Editor editor = new Editor();
			editor.ID = "EditBox";
			// EnsureToolsCreated adds the Default toolbar with every predefined tool, and the
			// template select is appended after them as that toolbar's last tool.
			editor.EnsureToolsCreated();
			editor.Toolbars[0].Tools.Add(templates);

			// Attribute encoding turns < into &lt; and leaves > and é as they are.
			Assert.Contains("<option value=\"&lt;p>Caf\u00e9&lt;/p>\">Demo Template</option></select>", EditorTests.Render(editor));
		}
	}
}

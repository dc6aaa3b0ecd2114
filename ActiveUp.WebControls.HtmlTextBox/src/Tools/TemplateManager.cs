using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;

namespace ActiveUp.WebControls.HtmlTextBox.Tools
{
	/// <summary>
	/// Inserts the HTML of a template chosen by name.
	/// </summary>
	public class TemplateManager : Tool
	{
		#region Properties
		public TemplateFileCollection Files { get; } = new TemplateFileCollection();

		/// <summary>
		/// The encoding the template files are read with.
		/// </summary>
		public Encoding Encoding { get; set; } = Encoding.Default;
		#endregion

		#region Rendering
		public override void Render(HtmlTextWriter writer, Editor editor)
		{
			writer.Write("<select onchange=\"htb_choose('{0}','insertHTML',this)\"><option value=\"\">Template</option>", editor.ClientID);
			foreach (TemplateFile file in this.Files)
				writer.Write("<option value=\"{0}\">{1}</option>", HttpUtility.HtmlAttributeEncode(File.ReadAllText(file.Path, this.Encoding)), HttpUtility.HtmlEncode(file.Name));
			writer.Write("</select>");
		}
		#endregion
	}

	/// <summary>
	/// A named template file, with its id.
	/// </summary>
	public class TemplateFile
	{
		public string Name { get; set; }

		public string Path { get; set; }

		public long Id { get; set; }
	}

	/// <summary>
	/// The templates of a TemplateManager.
	/// </summary>
	public class TemplateFileCollection : List<TemplateFile>
	{
		public void Add(string name, string path, long id)
		{
			this.Add(new TemplateFile { Name = name, Path = path, Id = id });
		}
	}
}

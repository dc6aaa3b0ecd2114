using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;

namespace ActiveUp.WebControls.HtmlTextBox
{
	/// <summary>
	/// Base type of the tools a toolbar holds.
	/// </summary>
	public abstract class Tool
	{
		private static readonly string[] ImageExtensions = new string[] { ".gif", ".jpg", ".jpeg", ".png", ".bmp" };

		/// <summary>
		/// Renders the tool, acting on the editable area of that editor.
		/// </summary>
		public abstract void Render(HtmlTextWriter writer, Editor editor);

		/// <summary>
		/// Names of the image files in a folder, sorted.
		/// </summary>
		protected static string[] GetImageFiles(string path)
		{
			List<string> files = new List<string>();
			foreach (string file in Directory.GetFiles(path))
				if (Array.IndexOf(ImageExtensions, Path.GetExtension(file).ToLower()) != -1)
					files.Add(Path.GetFileName(file));
			files.Sort(StringComparer.Ordinal);
			return files.ToArray();
		}
	}

	/// <summary>
	/// The tools of a toolbar.
	/// </summary>
	public class ToolCollection : List<Tool>
	{
		public void Add(PredefinedTool tool)
		{
			this.Add(new PredefinedButton(tool));
		}
	}

	/// <summary>
	/// The buttons every editor offers.
	/// </summary>
	public enum PredefinedTool
	{
		Bold, Italic, Underline, Separator, Cut, Copy, Paste, Superscript, Subscript, ForeColor, BackColor,
		OrderedList, UnorderedList, Outdent, Indent, JustifyLeft, JustifyCenter, JustifyRight, JustifyFull,
		CreateLink, Email, Table, Rule, DateValue
	}

	/// <summary>
	/// A text button that runs a predefined tool in the browser.
	/// </summary>
	internal class PredefinedButton : Tool
	{
		private PredefinedTool _tool;

		public PredefinedButton(PredefinedTool tool)
		{
			this._tool = tool;
		}

		public override void Render(HtmlTextWriter writer, Editor editor)
		{
			if (this._tool == PredefinedTool.Separator)
				writer.Write("&nbsp;|&nbsp;");
			else
				writer.Write("<button type=\"button\" onclick=\"htb_tool('{0}','{1}')\">{1}</button>", editor.ClientID, this._tool);
		}
	}
}

using System.Collections.Generic;

namespace ActiveUp.WebControls.HtmlTextBox
{
	/// <summary>
	/// A named row of tools.
	/// </summary>
	public class Toolbar
	{
		#region Properties
		public string Name { get; set; }

		public ToolCollection Tools { get; } = new ToolCollection();
		#endregion
	}

	/// <summary>
	/// The toolbars of an Editor.
	/// </summary>
	public class ToolbarCollection : List<Toolbar>
	{
		/// <summary>
		/// Adds an empty toolbar of that name and returns it.
		/// </summary>
		public Toolbar Add(string name)
		{
			Toolbar toolbar = new Toolbar();
			toolbar.Name = name;
			this.Add(toolbar);
			return toolbar;
		}
	}
}

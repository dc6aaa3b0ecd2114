/*
 * Keeps HTML contents keyed by a text code in one SQLite table, which the constructor creates when
 * it is missing. Every public method hands a statement and its values to Execute. Execute opens a
 * fresh connection for each call, binds the values as numbered parameters and returns what the
 * statement reads as a DataTable, which is empty for writes.
 */
using System.Data;
using Mono.Data.Sqlite;

namespace HtmlTextBox2
{
	/// <summary>
	/// Data access of the content manager: the contents, by code, kept in SQLite.
	/// </summary>
	public class ContentManagerDAO
	{
		#region Constants
		public const string CONTENT_CODE = "Code";
		public const string CONTENT_TITLE = "Title";
		public const string CONTENT_CONTENT = "Content";
		#endregion

		#region Variables
		private string connectionString;
		#endregion

		#region Cstor
		public ContentManagerDAO(string connectionString)
		{
			this.connectionString = connectionString;
			this.Execute("CREATE TABLE IF NOT EXISTS Content (Code TEXT PRIMARY KEY, Title TEXT, Content TEXT)");
		}
		#endregion

		#region Public Methods
		public DataTable GetContentList()
		{
			return this.Execute("SELECT Code, Title FROM Content ORDER BY Title");
		}

		public DataRow GetContentRow(string code)
		{
			DataTable table = this.Execute("SELECT Code, Title, Content FROM Content WHERE Code = @p0", code);
			// Null when no row has that code; the primary key allows at most one.
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		public void InsertContent(string code, string title, string content)
		{
			// A code already stored breaks the primary key, so SQLite raises an error instead of
			// adding a second row.
			this.Execute("INSERT INTO Content (Code, Title, Content) VALUES (@p0, @p1, @p2)", code, title, content);
		}

		public void UpdateContent(string code, string title, string content)
		{
			// @p0 is the code in the WHERE clause, so the arguments keep the order code, title,
			// content; an unknown code changes no row and raises nothing.
			this.Execute("UPDATE Content SET Title = @p1, Content = @p2 WHERE Code = @p0", code, title, content);
		}

		public void DeleteContent(string code)
		{
			this.Execute("DELETE FROM Content WHERE Code = @p0", code);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Runs a statement with its values as parameters @p0, @p1, ...; returns the rows it reads.
		/// </summary>
		private DataTable Execute(string sql, params string[] values)
		{
			using (SqliteConnection connection = new SqliteConnection(this.connectionString))
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			{
				// Value i binds to @pi, matching the names in the statement text; no values means
				// no parameters.
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@p" + i, values[i]);
				connection.Open();
				DataTable table = new DataTable();
				table.Load(command.ExecuteReader());
				return table;
			}
		}
		#endregion
	}
}

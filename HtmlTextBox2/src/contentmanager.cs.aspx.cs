/*
 * Maintains content records, each with a code, title and HTML body, through ContentManagerDAO. A
 * drop-down lists the records, selecting one loads it into the form, and buttons insert, update,
 * delete or preview it. The enabled state of the code text box doubles as the mode flag: enabled
 * means Update inserts a new record, and disabled means Update overwrites the selected one.
 * Handlers switch modes by toggling Enabled properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace HtmlTextBox2
{
	/// <summary>
	///		Codebehind class for the contentmanager.cs.aspx sample ASP.Net Page
	/// </summary>
	public class contentmanager : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton lbtAddNew;
		protected System.Web.UI.WebControls.LinkButton lbtDeleteSelected;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected System.Web.UI.WebControls.LinkButton lbnHidePreview;
		protected System.Web.UI.WebControls.Button btnPreview;
		protected System.Web.UI.WebControls.Panel pnlPreview;
		protected System.Web.UI.WebControls.DropDownList ddlContentList;
		protected System.Web.UI.WebControls.Label lblPreview;
		protected System.Web.UI.WebControls.TextBox txbCode;
		protected System.Web.UI.WebControls.TextBox txbTitle;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected ActiveUp.WebControls.HtmlTextBox.Editor htbContent;
		protected contentviewer ucContentViewer;
		protected System.Web.UI.WebControls.Label lblMessage;
		private ContentManagerDAO contentDAO;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A new DAO is built on every request from the application-level connection string; if
			// that entry is missing, ToString on null throws a NullReferenceException.
			this.contentDAO = new ContentManagerDAO(this.Application["ConnectionString"].ToString());
			
			// Resetting only on the first request keeps postbacks from rebinding the list and
			// clearing the fields before the event handlers read them.
			if(!this.Page.IsPostBack)
				this.ResetContent();
		}

		private void PopulateContentList()
		{
			this.ddlContentList.DataSource = this.contentDAO.GetContentList();
			this.ddlContentList.DataTextField = ContentManagerDAO.CONTENT_TITLE;
			this.ddlContentList.DataValueField = ContentManagerDAO.CONTENT_CODE;
			this.ddlContentList.DataBind();
			// The placeholder has no separate value, so its Value equals its text. Selecting it
			// passes that text to GetContentRow, and a null row makes the selection handler reset
			// the form.
			this.ddlContentList.Items.Insert(0,new ListItem("--- select content ---"));
		}

		/// <summary>
		/// Reloads the list, clears the fields, enables the code box and disables delete and
		/// update. It leaves the enabled state of the list, Add New and Cancel to the callers.
		/// </summary>
		private void ResetContent()
		{
			this.PopulateContentList();

			
			this.txbCode.Text = string.Empty;
			this.txbCode.Enabled = true;
			this.txbTitle.Text = string.Empty;
			this.htbContent.Text = string.Empty;

			this.lbtDeleteSelected.Enabled = false;
			this.btnUpdate.Enabled = false;

			this.pnlPreview.Visible = false;

			this.lblMessage.Text = string.Empty;

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ddlContentList.SelectedIndexChanged += new System.EventHandler(this.ddlContentList_SelectedIndexChanged);
			this.lbtAddNew.Click += new System.EventHandler(this.lbtAddNew_Click);
			this.lbtDeleteSelected.Click += new System.EventHandler(this.lbtDeleteSelected_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.lbnHidePreview.Click += new System.EventHandler(this.lbnHidePreview_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ddlContentList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			System.Data.DataRow contentRow = this.contentDAO.GetContentRow(this.ddlContentList.SelectedItem.Value);

			if(contentRow != null)
			{
				this.txbCode.Text = contentRow[ContentManagerDAO.CONTENT_CODE].ToString();
				this.txbTitle.Text = contentRow[ContentManagerDAO.CONTENT_TITLE].ToString();
				this.htbContent.Text = contentRow[ContentManagerDAO.CONTENT_CONTENT].ToString();
				this.lbtDeleteSelected.Enabled = true;
				this.btnUpdate.Enabled = true;
				// Locking the code box puts the form in edit mode, so btnUpdate updates this
				// record instead of inserting.
				this.txbCode.Enabled = false;

				this.lblMessage.Text = string.Empty;
			}
			else
				this.ResetContent();

			
			this.btnCancel.Enabled = false;
		}

		private void lbtDeleteSelected_Click(object sender, System.EventArgs e)
		{
			// The code comes from the list selection, not from the code box.
			string code = this.ddlContentList.SelectedItem.Value;
			this.contentDAO.DeleteContent(code);
			this.ResetContent();
			this.lblMessage.Text = this.Server.HtmlEncode(code) + " has been deleted.";
		}

		private void lbtAddNew_Click(object sender, System.EventArgs e)
		{
			this.ResetContent();
			
			// ResetContent left the code box enabled, so Update inserts. The list and Add New stay
			// disabled until an insert succeeds or Cancel is clicked.
			this.ddlContentList.Enabled = false;
			this.lbtDeleteSelected.Enabled = false;
			this.lbtAddNew.Enabled = false;
			this.btnUpdate.Enabled = true;

			this.btnCancel.Enabled = true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.btnCancel.Enabled = false;
			this.ddlContentList.Enabled = true;
			this.lbtAddNew.Enabled = true;

			this.ResetContent();
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			this.pnlPreview.Visible = true;	
			
			// Only the unsaved form values are copied into the viewer; nothing is written to the
			// database.
			this.ucContentViewer.Code = this.txbCode.Text;
			this.ucContentViewer.Title = this.txbTitle.Text;
			this.ucContentViewer.Content = this.htbContent.Text;
		}

		private void lbnHidePreview_Click(object sender, System.EventArgs e)
		{
			this.pnlPreview.Visible = false;
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			if(this.txbCode.Enabled == true)
			{
				// Inserts only when no row already has this code; otherwise only the message
				// changes.
				if(this.contentDAO.GetContentRow(this.txbCode.Text) == null)
				{
					this.contentDAO.InsertContent(this.txbCode.Text,
												   this.txbTitle.Text,
												   this.htbContent.Text);
					this.lblMessage.Text = this.Server.HtmlEncode(this.txbCode.Text) + " has been added.";

					// Rebinding shows the new record. It is then selected and the code box locked,
					// so later saves take the update path.
					this.PopulateContentList();
					this.ddlContentList.SelectedValue = this.txbCode.Text;
					this.txbCode.Enabled = false;
					this.ddlContentList.Enabled = true;
					this.lbtAddNew.Enabled = true;
					this.lbtDeleteSelected.Enabled = true;
					this.btnCancel.Enabled = false;
				}
				else
					this.lblMessage.Text = "The CODE you specified already exist in the database.";
			}
			else
			{
				// In edit mode txbCode.Text still holds the code set when the record was loaded or
				// inserted.
				this.contentDAO.UpdateContent(this.txbCode.Text, 
												this.txbTitle.Text,
												this.htbContent.Text);
				this.lblMessage.Text = this.Server.HtmlEncode(this.txbCode.Text) + " has been updated.";
			}

		}
	}
}

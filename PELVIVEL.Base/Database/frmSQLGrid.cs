/*
 * Lets the user type a SQL script in a dialog, splits it into statements, runs each one through
 * the query object passed to the constructor, and shows the result table in the grid and a log in
 * the memo. New opens the dialog with empty text and Edit reopens the stored script. Confirming
 * the dialog replaces the stored script and calls RefreshData, which clears the grid and log and
 * runs the whole script again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils;

using PELVIVEL.Base;
using PELVIVEL.Base.Forms;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Base.Database
{
	public class frmSQLGrid : PELVIVEL.Base.Forms.frmBaseXGrid
	{
		/// <summary>
		/// The whole script from the last confirmed dialog; while it is empty, UpdateCmdUI keeps
		/// Edit disabled.
		/// </summary>
		private string						sql			= string.Empty;
		private PELVIVEL.Tools.SQL.ISQLQuery		qry;

		private DevExpress.XtraEditors.MemoEdit edtInfo;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmSQLGrid(PELVIVEL.Tools.SQL.ISQLQuery qry)
		{
			this.qry = qry;
			InitializeComponent();
		}

		protected override void New()
		{
			ChangeSQL(string.Empty);
		}
		protected override void Edit()
		{
			ChangeSQL(sql);
		}

		protected override void Delete()
		{
		}
		public override void UpdateCmdUI()
		{
			btnEdit.Enabled = sql != string.Empty;
		}

		/// <summary>
		/// Returns true only when the dialog ends with OK; cancelling keeps the previous script and
		/// grid.
		/// </summary>
		private bool ChangeSQL(string sql)
		{
			frmSQLEdit frm = new frmSQLEdit();

			frm.SQL = sql;
			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				this.sql = frm.SQL;
				RefreshData();
				return true;
			}
			return false;
		}
		protected override void RefreshData()
		{
			if (!this.DesignMode)
			{
				edtInfo.Text = string.Empty;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				int i = 0;

				gridViewList.Columns.Clear();
				gridData.DataSource = null;
				
				Cursor csrOld = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				string Line = string.Empty;

				// Walks the script one character at a time, building a line that ends at each "\n"
				// or at the last character.
				for (i = 0;i < sql.Length;i++)
				{
					Line += sql[i];

					if (Line.EndsWith("\n") || i == sql.Length -1)
					{
						// Only lines whose trimmed text starts with "--" are dropped; a comment
						// after code on the same line is kept.
						if (!Line.Trim().StartsWith("--"))
						{
							sb.Append(Line);

							// The last character, normally the newline, is ignored when testing
							// for a trailing standalone "go" or ";". For "select 1;\nselect 2",
							// the first line gives "select 1;", which runs as "select 1", and
							// "select 2" runs at the end of input.
							if (Regex.IsMatch(sb.ToString(0, sb.Length - 1).Trim(), @"(^|[\s;])go$", RegexOptions.IgnoreCase) || 
								sb.ToString(0, sb.Length - 1).ToLower().Trim().EndsWith(";") ||
								i == sql.Length - 1)
							{
								string sql = sb.ToString();
								// Joins a statement that spans several lines into one line before
								// execution.
								sql = sql.Replace(Environment.NewLine, " ").Trim();
								// Removes the two characters of a trailing "go", then a trailing
								// ";".
								if (Regex.IsMatch(sql, @"(^|[\s;])go$", RegexOptions.IgnoreCase))
									sql = sql.Substring(0, sql.Length-2);
								if (sql.EndsWith(";"))
									sql = sql.Substring(0, sql.Length-1);

								if (sql.Trim().Length > 0)
								{
									edtInfo.Text += sql;
									edtInfo.Text += Environment.NewLine;

									try
									{
										SQLQueryType type = SQLQueryType.SQLUpdateData;
										// Only text starting with "select " runs as a query;
										// everything else runs as an update.
										type = sql.ToLower().StartsWith("select ") ? SQLQueryType.SQLSelect : SQLQueryType.SQLUpdateData;

										qry.PassException = true;
										qry.ExecuteCommand(sql, type, false, false);
										if (qry.GetTable() != null)
										{
											edtInfo.Text += "OK (" + qry.GetRowCount() + " Zeilen)";
											// Each result table replaces the grid source, so the
											// grid shows the last table returned.
											gridData.DataSource = qry.GetTable();
											gridViewList.PopulateColumns();
										}
										else
										{
											edtInfo.Text += "OK";
										}
										edtInfo.Text += Environment.NewLine;
									}
									catch (Exception ex)
									{
										// The error is logged and the loop goes on with the next
										// statement.
										edtInfo.Text += ex.Message;
										edtInfo.Text += Environment.NewLine;
									}
								}
								sb.Remove(0, sb.Length);
							}
						}
						Line = string.Empty;
					}
				}
				Cursor.Current = csrOld;
			}		
			base.RefreshData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Designer erstellter Code
		/// <summary>
		/// Required method for Designer support.
		/// Do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			this.edtInfo = new DevExpress.XtraEditors.MemoEdit();
			this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
			this.panelSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
			this.panelNewEditDel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
			this.grpFunktionen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtInfo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// btnNew
			// 
			toolTipTitleItem1.Text = "Neuen Befehl eingeben.";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Öffnet ein Fenster zur Eingabe und Ausführung einer neuen SQL-Anweisung(en).";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.btnNew.SuperTip = superToolTip1;
			// 
			// btnEdit
			// 
			toolTipTitleItem2.Text = "Aktuellen Befehl bearbeiten";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Öffnet ein Fenster um die aktuellen SQL-Anweisung(en) zu bearbeiten und erneut au" +
				"szuführen.";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.btnEdit.SuperTip = superToolTip2;
			// 
			// btnDel
			// 
			this.btnDel.Visible = false;
			// 
			// panelSearch
			// 
			this.panelSearch.Visible = false;
			// 
			// panelGrid
			// 
			this.panelGrid.Size = new System.Drawing.Size(640, 131);
			// 
			// btnFnCopy
			// 
			this.btnFnCopy.Visible = false;
			// 
			// btnFnPreview
			// 
			this.btnFnPreview.Visible = false;
			// 
			// btnFnPrint
			// 
			this.btnFnPrint.Visible = false;
			// 
			// edtInfo
			// 
			this.edtInfo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.edtInfo.EnterMoveNextControl = true;
			this.edtInfo.Location = new System.Drawing.Point(12, 175);
			this.edtInfo.Name = "edtInfo";
			this.edtInfo.Properties.ReadOnly = true;
			this.edtInfo.Size = new System.Drawing.Size(638, 103);
			this.edtInfo.TabIndex = 10;
			this.edtInfo.TabStop = false;
			// 
			// dxErrorProvider
			// 
			this.dxErrorProvider.ContainerControl = this;
			// 
			// frmSQLGrid
			// 
			this.ClientSize = new System.Drawing.Size(814, 281);
			this.Controls.Add(this.edtInfo);
			this.Name = "frmSQLGrid";
			this.Text = "SQL-Grid";
			this.Controls.SetChildIndex(this.panelSearch, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.panelGrid, 0);
			this.Controls.SetChildIndex(this.panelNewEditDel, 0);
			this.Controls.SetChildIndex(this.grpFunktionen, 0);
			this.Controls.SetChildIndex(this.edtInfo, 0);
			((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
			this.panelNewEditDel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
			this.grpFunktionen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edtInfo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}

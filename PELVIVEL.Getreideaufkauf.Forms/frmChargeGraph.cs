/*
 * Shows the lineage of one charge as a diagram. A search pattern typed into edtSearch is resolved
 * through CHARGE.Search to one charge key. CreateChargeList then fills dcs with DrawableCharge
 * objects for that charge, its parents up to five levels back and its follow-up charges up to five
 * levels forward. DrawDiagram hands that list to a newly created ChargeDrawerContainerPanel inside
 * pnlHolderMain, which lays the items out, so dcs must be filled before it runs. The save and
 * preview buttons render the same list onto a separate full-size panel and export it as an image
 * or a report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Graph;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Base;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Reports;


namespace PELVIVEL.Getreideaufkauf.Forms
{
	public class frmChargeGraph : DevExpress.XtraEditors.XtraForm
	{
		#region Konstanten
		/// <summary>
		/// Deepest parent level still added: AddSourceCharge starts at 1 and returns once step
		/// exceeds this, so levels 1 to 5 are drawn.
		/// </summary>
		const int _MaxSourceSteps=5;
		/// <summary>
		/// Same limit for follow-up charges in AddTargetCharge, whose recursion also starts at 1.
		/// </summary>
		const int _MaxTargetSteps=5;
		#endregion

		#region Globale Variablen
		/// <summary>
		/// Charges to draw, cleared and rebuilt by CreateChargeList; the main charge has step 0,
		/// parents negative steps and follow-ups positive steps.
		/// </summary>
		private List<DrawableCharge> dcs = new List<DrawableCharge>();
		/// <summary>
		/// Gradient and border colours given to every parent and follow-up charge; the main charge
		/// uses red for its border instead.
		/// </summary>
		public static Color _ClassStartColor = Color.LightGray;
		public static Color _ClassEndColor = Color.White;
		public static Color _ClassBorderColor = Color.SteelBlue;

		Instance dbInstance;
		/// <summary>
		/// DrawDiagram replaces this with a new instance on every redraw, so the object it refers
		/// to changes each time.
		/// </summary>
		ChargeDrawerContainerPanel _pnlChargeFlow;
		/// <summary>
		/// Set by every text change in edtSearch and cleared by Search; leaving the field while it
		/// is set starts a search.
		/// </summary>
		bool searchModified;
		/// <summary>
		/// When set, the next activation of the form runs Search again.
		/// </summary>
		bool invalidateData;
		#endregion

		#region Vom Designer erzeugte Elemente Elemente

		#region Designer Felder
		private System.ComponentModel.IContainer components;
		#endregion

		#region Designer Elemente
		private System.Windows.Forms.Panel pnlHolderMain;
		protected DevExpress.XtraEditors.GroupControl grpFunktionen;
		protected DevExpress.XtraEditors.SimpleButton btnFnSave;
		protected DevExpress.XtraEditors.TextEdit edtSearch;
		protected DevExpress.XtraEditors.LabelControl lblSearch;
		protected DevExpress.XtraEditors.SimpleButton btnClose;
		protected DevExpress.XtraEditors.SimpleButton btnFnPreview;
		#endregion

		#endregion

		/// <summary>
		/// The panel can only be created after InitializeComponent, because createPanel adds it to
		/// pnlHolderMain, which does not exist before that.
		/// </summary>
		public frmChargeGraph(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			InitializeComponent();
			createPanel();
			pnlHolderMain.Controls.Add(_pnlChargeFlow);
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// A pattern given through SearchPattern before the form is shown is searched at once;
			// otherwise an empty diagram is shown.
			if (this.SearchPattern != string.Empty)
				Search();
			else
			{
				CreateChargeList(DBNull.Value);
				DrawDiagram();
			}
		}

		#region Die Funktionen des Formulars

		/// <summary>
		/// Adds the charge for key after first recursing into its ParentChargeIds one level deeper,
		/// so each parent lands in dcs before its child. For main A with parent B and grandparent
		/// C, the order is C (step -2), then B (step -1).
		/// </summary>
		private void AddSourceCharge(object key, int step)
		{
			if (step > _MaxSourceSteps)
				return;

			DrawableCharge d = new DrawableCharge(dbInstance, key, -step);
			d.ClassStartColor = _ClassStartColor;
			d.ClassEndColor = _ClassEndColor;
			d.ClassBorderColor = _ClassBorderColor;
			d.RegenerateControl();
			d.BackColor = _pnlChargeFlow.BackColor;

			foreach(string c in d.ParentChargeIds)
				AddSourceCharge(c, step+1);

			dcs.Add(d);
		}
		/// <summary>
		/// Adds this charge first, then follows every charge whose MAP_CHARGE_POS rows name this
		/// key as HKFT_CHARGE_ID with a positive quantity. A charge reached along two paths is
		/// added once per path, because dcs is not checked for duplicates.
		/// </summary>
		private void AddTargetCharge(object key, int step)
		{
			if (step > _MaxTargetSteps)
				return;

			DrawableCharge d = new DrawableCharge(dbInstance, key, step);
			d.ClassStartColor = _ClassStartColor;
			d.ClassEndColor = _ClassEndColor;
			d.ClassBorderColor = _ClassBorderColor;
			d.RegenerateControl();
			d.BackColor = _pnlChargeFlow.BackColor;
			dcs.Add(d);

			ISQLQuery q = dbInstance.CreateQuery();
			q.SetParam("CHARGE_ID", key);
			q.ExecuteCommand("SELECT CHARGE_ID FROM MAP_CHARGE_POS WHERE HKFT_CHARGE_ID = :CHARGE_ID AND CHARGE_POS_MENGE > 0");
			DataTable res = q.GetTable();

			for (int i=0; i<res.Rows.Count; i++)
				AddTargetCharge(res.Rows[i][0], step+1);
		}
		/// <summary>
		/// Rebuilds dcs around key and redraws. With null or DBNull the list stays empty and the
		/// panel shows nothing. The resulting order is parents, then the main charge, then
		/// follow-ups.
		/// </summary>
		private void CreateChargeList(object key)
		{
			this.dcs.Clear();
			if (key != null && key != DBNull.Value)
			{
				DrawableCharge drawChargeMain = new DrawableCharge(dbInstance, key, 0);
				drawChargeMain.ClassStartColor = _ClassStartColor;
				drawChargeMain.ClassEndColor = _ClassEndColor;
				// The red border, the pale yellow background and ChangeStateOfControl set the
				// searched charge apart from the rest.
				drawChargeMain.ClassBorderColor = Color.Red;
				drawChargeMain.RegenerateControl();
				drawChargeMain.BackColor = Color.LightGoldenrodYellow;
				drawChargeMain.ChangeStateOfControl();

				foreach (string id in drawChargeMain.ParentChargeIds)
					AddSourceCharge(id, 1);

				this.dcs.Add(drawChargeMain);

				// This repeats the follow-up query from AddTargetCharge, because calling
				// AddTargetCharge with key itself would add the main charge a second time.
				ISQLQuery q = dbInstance.CreateQuery();
				q.SetParam("CHARGE_ID", key);
				q.ExecuteCommand("SELECT CHARGE_ID FROM MAP_CHARGE_POS WHERE HKFT_CHARGE_ID = :CHARGE_ID AND CHARGE_POS_MENGE > 0");
				DataTable res = q.GetTable();

				for (int i=0; i<res.Rows.Count; i++)
					AddTargetCharge(res.Rows[i][0], 1);
			}
			DrawDiagram();
		}

		/// <summary>
		/// Creates a new drawing panel and adds it to pnlHolderMain; the size is only a starting
		/// value, since Dock Fill resizes it.
		/// </summary>
		private void createPanel()
		{
			_pnlChargeFlow = new ChargeDrawerContainerPanel();
			_pnlChargeFlow.AutoScroll = true;
			_pnlChargeFlow.BackColor = System.Drawing.Color.White;
			_pnlChargeFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			_pnlChargeFlow.Location = new System.Drawing.Point(0, 0);
			_pnlChargeFlow.Name = "pnlChargeFlow";
			_pnlChargeFlow.Size = new System.Drawing.Size(569, 391);
			_pnlChargeFlow.TabIndex = 0;
			pnlHolderMain.Controls.Add(_pnlChargeFlow);
		}
		/// <summary>
		/// Discards the current panel and builds a new one around dcs. The panel stays hidden until
		/// LayoutControls has run, and an empty list is passed on as null.
		/// </summary>
		private void DrawDiagram()
		{
			_pnlChargeFlow.Visible = false;
			pnlHolderMain.Controls.Remove(_pnlChargeFlow);
			createPanel();
			_pnlChargeFlow.Visible = false;
			// Lets pending window messages, such as repaints caused by the removal, be handled
			// before the layout starts.
			Application.DoEvents();
			_pnlChargeFlow.ClassesToDraw = dcs.Count > 0 ? dcs : null;
			_pnlChargeFlow.LayoutControls();
			pnlHolderMain.Controls.Add(_pnlChargeFlow);
			_pnlChargeFlow.Visible = true;
			_pnlChargeFlow.Focus();
			this.Refresh();
			Application.DoEvents();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Durchführung der Suche
		/// </summary>
		protected virtual void Search()
		{
			// Both flags are cleared first, so a search started by Leave or by OnActivated does
			// not run again straight away.
			SearchModified = false;
			invalidateData = false;
			dbInstance.CreateQuery();
			DataTable table = CHARGE.Search(dbInstance, true, SearchPattern);

			// Suchergebnisse auswerten
			if (table.Rows.Count == 0)
			{
				// When nothing matches, the diagram is cleared after the message.
				MessageBox.Show(this, "Keine Chargen zu diesem Suchmuster gefunden", "Suche", MessageBoxButtons.OK, MessageBoxIcon.Information);
				CreateChargeList(DBNull.Value);
			}

			// ermittelter Datensatz (Schlüssel) zur Anzeige bringen
			if (table.Rows.Count == 1)
				CreateChargeList(table.Rows[0][2]);

			// Auswahldialog öffnen
			if (table.Rows.Count > 1)
			{
				// With several matches the user picks a row; cancelling or selecting nothing
				// leaves the current diagram as it was. The key comes from the third column, as
				// for a single match.
				frmChargeSelect frm = new frmChargeSelect(table);
				if (frm.ShowDialog(this) == DialogResult.OK && frm.CountSelectedRows > 0)
					CreateChargeList(frm.GetSelectedDataRow(0)[2]);
			}
		}
		#endregion

		#region DataHandling
		/// <summary>
		/// Liefert bzw. setzt ein Flag, ob der Suchstring verändert worden ist;
		/// der nache Wechsel des Suchfokus löst eine Suche aus.
		/// </summary>
		public bool SearchModified
		{
			get { return searchModified; }
			set { searchModified = value; }
		}

		/// <summary>
		/// Suchmuster aus Editierzeile lesen bzw. vorgeben
		/// </summary>
		public string SearchPattern
		{
			// Turns the user's * and ? into % and _, e.g. 'WZ*1?' becomes 'WZ%1_'.
			get { return edtSearch.Text.Replace("*", "%").Replace("?", "_"); }
			// Setting the text raises TextChanged, so SearchModified becomes true as well.
			set { edtSearch.Text = value; }
		}

		private void edtSearch_Leave(object sender, EventArgs e)
		{
			if (SearchModified)
				Search();
		}

		private void edtSearch_TextChanged(object sender, EventArgs e)
		{
			SearchModified = true;
		}

		/// <summary>
		/// Das Formular veranlassen, die Anzeige beim nächsten Aktivieren aufzufrischen.
		/// </summary>
		/// <param name="invalidate">Muss die Anzeige aufgefrischt werden</param>
		public void InvalidateData(bool invalidate)
		{
			invalidateData = invalidate;
		}

		/// <summary>
		/// Setzt das Neu-Laden der Anzeige auf den Zustand "Muss neu geladen werden".
		/// </summary>
		public void InvalidateData()
		{
			invalidateData = true;
		}

		/// <summary>
		/// Zeigt den aktuellen Datenbestand an
		/// </summary>
		protected virtual void RefreshData()
		{
			// Only clears the flag; it loads nothing.
			invalidateData = false;
		}

		protected override void OnActivated(EventArgs e)
		{
			// Search clears invalidateData, so each invalidation causes at most one search.
			if (invalidateData)
				Search();	// Zeigt vorher aktuelles Suchmuster an

			base.OnActivated(e);
		}
		#endregion

		#region Funktionsbuttons
		private void btnFnSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			sfd.RestoreDirectory = false;
			sfd.OverwritePrompt = true;
			// The suggested name is the pattern without % and without characters the file system
			// rejects, e.g. 'WZ*' gives 'WZ%' and then 'WZ.jpg'; if nothing is left, the name
			// field stays empty.
			string restrictedFilename = this.SearchPattern.Replace("%", "");
			char[] invalidFilenameChars = Path.GetInvalidFileNameChars();
			foreach (char invalidFilenameChar in invalidFilenameChars)
				restrictedFilename = restrictedFilename.Replace(invalidFilenameChar.ToString(), "");
			
			if (restrictedFilename != null && restrictedFilename != string.Empty)
				sfd.FileName = restrictedFilename + ".jpg";
			sfd.DefaultExt = "bmp";
			sfd.Filter = "JPG Dateien (*.jpg)|*.jpg|BMP Dateien (*.bmp)|*.bmp|PNG-Dateien (*.png)|*.png|GIF-Dateien (*.gif)|*.gif";
			// FilterIndex counts from 1, so JPG is preselected; the switch maps 2 to BMP, 3 to
			// PNG, 4 to GIF and anything else to JPEG.
			sfd.FilterIndex = 1;

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				Bitmap bmp = this.getBitmapForGraph();
				// If rendering fails, nothing is written and no message appears; the diagram is
				// rebuilt in either case.
				if (bmp != null)
				switch (sfd.FilterIndex)
				{
					case 2:
						bmp.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
						break;
					case 3:
						bmp.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
						break;
					case 4:
						bmp.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
						break;
					default:
						bmp.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
						break;
				}
				DrawDiagram();
			}
		}

		/// <summary>
		/// Erzeugen der Grafik als Bitmap und Zurückgabe dessen
		/// </summary>
		/// <returns>die erzeugte Bitmap, im Fehlerfall null</returns>
		private Bitmap getBitmapForGraph()
		{
			Cursor.Current = Cursors.WaitCursor;

			// Renders at the full extent given by MaxSize, not just the visible scroll area, on a
			// panel never added to the form that shares the same DrawableCharge list.
			int w = _pnlChargeFlow.MaxSize.Width;
			int h = _pnlChargeFlow.MaxSize.Height;

			ChargeDrawerContainerPanel pnlTheCompleteChargeFlow = new ChargeDrawerContainerPanel();
			Rectangle bounds = new Rectangle(0, 0, w, h );
			pnlTheCompleteChargeFlow.Height = h;
			pnlTheCompleteChargeFlow.Width = w;
			pnlTheCompleteChargeFlow.Bounds = bounds;
			pnlTheCompleteChargeFlow.BackColor = Color.White;
			pnlTheCompleteChargeFlow.SetBounds(0, 0, w, h);

			pnlTheCompleteChargeFlow.ClassesToDraw = _pnlChargeFlow.ClassesToDraw;
			pnlTheCompleteChargeFlow.LayoutControls();

			Bitmap newBitmap = null;
			Bitmap newBitmapWithAlpha = null;
			Graphics g = null;
			try
			{
				newBitmap = new Bitmap(w, h);
				pnlTheCompleteChargeFlow.DrawToBitmap(newBitmap, bounds);

				// The rendered image is copied into a second bitmap of the same size and the first
				// one is disposed; the caller owns the returned copy.
				newBitmapWithAlpha = new Bitmap(newBitmap.Width, newBitmap.Height);
				g = Graphics.FromImage(newBitmapWithAlpha);
				g.DrawImage(newBitmap, new Rectangle(0, 0, newBitmapWithAlpha.Width, newBitmapWithAlpha.Height), 0, 0, newBitmap.Width, newBitmap.Height, GraphicsUnit.Pixel);
				newBitmap.Dispose();
				newBitmap = newBitmapWithAlpha;

				g.Dispose();
				return newBitmap;
			}
			catch (Exception)
			{
				// Any failure, such as a size too large to allocate, disposes whatever exists and
				// returns null.
				if (newBitmap != null)
					newBitmap.Dispose();
				if (newBitmapWithAlpha != null)
					newBitmapWithAlpha.Dispose();
				if (g != null)
					g.Dispose();
				GC.Collect();
				return null;
			}
		}

		/// <summary>
		/// Renders the same way as getBitmapForGraph but writes the image straight to filename in
		/// imgFormat. It returns true on success and false on any exception, and suspends the
		/// on-screen panel's layout meanwhile.
		/// </summary>
		private bool SaveTheDiagram(string filename, System.Drawing.Imaging.ImageFormat imgFormat)
		{
			Cursor.Current = Cursors.WaitCursor;

			int w = _pnlChargeFlow.MaxSize.Width;
			int h = _pnlChargeFlow.MaxSize.Height;

			ChargeDrawerContainerPanel pnlTheCompleteChargeFlow = new ChargeDrawerContainerPanel();
			_pnlChargeFlow.SuspendLayout();
			Rectangle bounds = new Rectangle(0, 0, w, h );
			pnlTheCompleteChargeFlow.Height = h;
			pnlTheCompleteChargeFlow.Width = w;
			pnlTheCompleteChargeFlow.Bounds = bounds;
			pnlTheCompleteChargeFlow.BackColor = Color.White;
			pnlTheCompleteChargeFlow.SetBounds(0, 0, w, h);

			pnlTheCompleteChargeFlow.ClassesToDraw = _pnlChargeFlow.ClassesToDraw;
			pnlTheCompleteChargeFlow.LayoutControls();

			Bitmap newBitmap = null;
			Bitmap newBitmapWithAlpha = null;
			Graphics g = null;
			try
			{
				newBitmap = new Bitmap(w, h);
				pnlTheCompleteChargeFlow.DrawToBitmap(newBitmap, bounds);

				newBitmapWithAlpha = new Bitmap(newBitmap.Width, newBitmap.Height);
				g = Graphics.FromImage(newBitmapWithAlpha);
				g.DrawImage(newBitmap, new Rectangle(0, 0, newBitmapWithAlpha.Width, newBitmapWithAlpha.Height), 0, 0, newBitmap.Width, newBitmap.Height, GraphicsUnit.Pixel);
				newBitmap.Dispose();
				newBitmap = newBitmapWithAlpha;

				g.Dispose();
				newBitmap.Save(filename, imgFormat);
				newBitmap.Dispose();
				_pnlChargeFlow.ResumeLayout();
				return true;
			}
			catch (Exception)
			{
				if (newBitmap != null)
					newBitmap.Dispose();
				if (newBitmapWithAlpha != null)
					newBitmapWithAlpha.Dispose();
				if (g != null)
					g.Dispose();
				GC.Collect();
				return false;
			}
		}

		private void btnFnPreview_Click(object sender, EventArgs e)
		{
			// getBitmapForGraph may return null, which is passed to the report as it is;
			// afterwards the diagram is rebuilt, as after saving.
			rptChargeGraph rpt = new rptChargeGraph(getBitmapForGraph());
			PELVIVEL.Base.Reporting.frmPreview.Preview(base.MdiParent, rpt);
			DrawDiagram();
		}
		#endregion

		#region vom Designer generierter Code
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChargeGraph));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlHolderMain = new System.Windows.Forms.Panel();
			this.grpFunktionen = new DevExpress.XtraEditors.GroupControl();
			this.btnFnPreview = new DevExpress.XtraEditors.SimpleButton();
			this.btnFnSave = new DevExpress.XtraEditors.SimpleButton();
			this.edtSearch = new DevExpress.XtraEditors.TextEdit();
			this.lblSearch = new DevExpress.XtraEditors.LabelControl();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
			this.grpFunktionen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlHolderMain 
			// 
			this.pnlHolderMain.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlHolderMain.Location = new System.Drawing.Point(0, 38);
			this.pnlHolderMain.Name = "pnlHolderMain";
			this.pnlHolderMain.Size = new System.Drawing.Size(654, 278);
			this.pnlHolderMain.TabIndex = 3;
			// 
			// grpFunktionen
			// 
			this.grpFunktionen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpFunktionen.Controls.Add(this.btnFnPreview);
			this.grpFunktionen.Controls.Add(this.btnFnSave);
			this.grpFunktionen.Location = new System.Drawing.Point(660, 12);
			this.grpFunktionen.Name = "grpFunktionen";
			this.grpFunktionen.Size = new System.Drawing.Size(152, 304);
			this.grpFunktionen.TabIndex = 4;
			this.grpFunktionen.Text = "zusätzliche Funktionen";
			// 
			// btnFnPreview
			// 
			this.btnFnPreview.Image = ((System.Drawing.Image)(resources.GetObject("btnFnPreview.Image")));
			this.btnFnPreview.Location = new System.Drawing.Point(5, 49);
			this.btnFnPreview.Name = "btnFnPreview";
			this.btnFnPreview.Size = new System.Drawing.Size(140, 20);
			toolTipTitleItem1.Text = "Zeigt eine Druckvorschau für die Anzeige";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnFnPreview.SuperTip = superToolTip1;
			this.btnFnPreview.TabIndex = 1;
			this.btnFnPreview.Text = "Druck&vorschau";
			this.btnFnPreview.Click += new System.EventHandler(this.btnFnPreview_Click);
			// 
			// btnFnSave
			// 
			this.btnFnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnFnSave.Image")));
			this.btnFnSave.Location = new System.Drawing.Point(5, 23);
			this.btnFnSave.Name = "btnFnSave";
			this.btnFnSave.Size = new System.Drawing.Size(140, 20);
			toolTipTitleItem2.Text = "Speichert die Anzeige als Bild";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "im Format Jpg, Bmp, Gif oder PNG ";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem1);
			this.btnFnSave.SuperTip = superToolTip2;
			this.btnFnSave.TabIndex = 0;
			this.btnFnSave.Text = "&Speichern";
			this.btnFnSave.Click += new System.EventHandler(this.btnFnSave_Click);
			// 
			// edtSearch
			// 
			this.edtSearch.EnterMoveNextControl = true;
			this.edtSearch.Location = new System.Drawing.Point(40, 12);
			this.edtSearch.Name = "edtSearch";
			this.edtSearch.Size = new System.Drawing.Size(155, 20);
			this.edtSearch.TabIndex = 1;
			this.edtSearch.Leave += new System.EventHandler(this.edtSearch_Leave);
			this.edtSearch.TextChanged += new System.EventHandler(this.edtSearch_TextChanged);
			// 
			// lblSearch
			// 
			this.lblSearch.Location = new System.Drawing.Point(5, 15);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(29, 13);
			this.lblSearch.TabIndex = 0;
			this.lblSearch.Text = "Suche";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(554, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 20);
			toolTipTitleItem3.Text = "Schließt die Anzeige";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnClose.SuperTip = superToolTip3;
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "S&chließen";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmChargeGraph
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(817, 316);
			this.Controls.Add(this.grpFunktionen);
			this.Controls.Add(this.edtSearch);
			this.Controls.Add(this.lblSearch);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.pnlHolderMain);
			this.Name = "frmChargeGraph";
			this.Text = "Chargenverfolgung";
			((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
			this.grpFunktionen.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

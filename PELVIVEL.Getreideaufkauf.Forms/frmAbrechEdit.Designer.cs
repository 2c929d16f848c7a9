using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmAbrechEdit
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.gridData = new DevExpress.XtraGrid.GridControl();
			this.gridViewList = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblNr = new DevExpress.XtraEditors.LabelControl();
			this.lblKdName = new DevExpress.XtraEditors.LabelControl();
			this.edtKdName = new DevExpress.XtraEditors.TextEdit();
			this.edtNr = new DevExpress.XtraEditors.TextEdit();
			this.edtSumme = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.grpRgFuss = new DevExpress.XtraEditors.GroupControl();
			this.edtRgFuss = new DevExpress.XtraEditors.MemoEdit();
			this.lblRgDatum = new DevExpress.XtraEditors.LabelControl();
			this.edtRgDatum = new DevExpress.XtraEditors.DateEdit();
			this.grpRgKopf = new DevExpress.XtraEditors.GroupControl();
			this.edtRgKopf = new DevExpress.XtraEditors.MemoEdit();
			this.lblStornoNr = new DevExpress.XtraEditors.LabelControl();
			this.panelStorno = new System.Windows.Forms.Panel();
			this.btnStorno = new System.Windows.Forms.Button();
			this.edtStornoDt = new DevExpress.XtraEditors.TextEdit();
			this.edtStornoNr = new DevExpress.XtraEditors.TextEdit();
			this.lblStornoDt = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtKdName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSumme.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpRgFuss)).BeginInit();
			this.grpRgFuss.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtRgFuss.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRgDatum.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRgDatum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpRgKopf)).BeginInit();
			this.grpRgKopf.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtRgKopf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStornoDt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStornoNr.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridData
			// 
			this.gridData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridData.Location = new System.Drawing.Point(12, 156);
			this.gridData.MainView = this.gridViewList;
			this.gridData.Name = "gridData";
			this.gridData.Size = new System.Drawing.Size(567, 195);
			this.gridData.TabIndex = 7;
			this.gridData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewList});
			// 
			// gridViewList
			// 
			this.gridViewList.GridControl = this.gridData;
			this.gridViewList.Name = "gridViewList";
			this.gridViewList.DoubleClick += new System.EventHandler(this.gridViewList_DoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(166, 497);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(108, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 497);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(108, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblNr
			// 
			this.lblNr.Location = new System.Drawing.Point(12, 15);
			this.lblNr.Name = "lblNr";
			this.lblNr.Size = new System.Drawing.Size(54, 16);
			this.lblNr.TabIndex = 0;
			this.lblNr.Text = "Nummer:";
			// 
			// lblKdName
			// 
			this.lblKdName.Location = new System.Drawing.Point(12, 41);
			this.lblKdName.Name = "lblKdName";
			this.lblKdName.Size = new System.Drawing.Size(40, 16);
			this.lblKdName.TabIndex = 4;
			this.lblKdName.Text = "Kunde:";
			// 
			// edtKdName
			// 
			this.edtKdName.EnterMoveNextControl = true;
			this.edtKdName.Location = new System.Drawing.Point(72, 38);
			this.edtKdName.Name = "edtKdName";
			this.edtKdName.Properties.ReadOnly = true;
			this.edtKdName.Size = new System.Drawing.Size(507, 22);
			this.edtKdName.TabIndex = 5;
			// 
			// edtNr
			// 
			this.edtNr.EnterMoveNextControl = true;
			this.edtNr.Location = new System.Drawing.Point(72, 10);
			this.edtNr.Name = "edtNr";
			this.edtNr.Properties.ReadOnly = true;
			this.edtNr.Size = new System.Drawing.Size(107, 22);
			this.edtNr.TabIndex = 1;
			// 
			// edtSumme
			// 
			this.edtSumme.EnterMoveNextControl = true;
			this.edtSumme.Location = new System.Drawing.Point(472, 357);
			this.edtSumme.Name = "edtSumme";
			this.edtSumme.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.edtSumme.Properties.DisplayFormat.FormatString = "c";
			this.edtSumme.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtSumme.Properties.EditFormat.FormatString = "c";
			this.edtSumme.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.edtSumme.Properties.Mask.EditMask = "c";
			this.edtSumme.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.edtSumme.Properties.ReadOnly = true;
			this.edtSumme.Size = new System.Drawing.Size(107, 22);
			this.edtSumme.TabIndex = 9;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(379, 360);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(87, 16);
			this.labelControl1.TabIndex = 8;
			this.labelControl1.Text = "Summe Brutto:";
			// 
			// grpRgFuss
			// 
			this.grpRgFuss.Controls.Add(this.edtRgFuss);
			this.grpRgFuss.Location = new System.Drawing.Point(12, 395);
			this.grpRgFuss.Name = "grpRgFuss";
			this.grpRgFuss.Size = new System.Drawing.Size(567, 88);
			this.grpRgFuss.TabIndex = 10;
			this.grpRgFuss.Text = "Fusstext";
			// 
			// edtRgFuss
			// 
			this.edtRgFuss.Location = new System.Drawing.Point(5, 23);
			this.edtRgFuss.Name = "edtRgFuss";
			this.edtRgFuss.Size = new System.Drawing.Size(557, 60);
			this.edtRgFuss.TabIndex = 0;
			// 
			// lblRgDatum
			// 
			this.lblRgDatum.Location = new System.Drawing.Point(289, 15);
			this.lblRgDatum.Name = "lblRgDatum";
			this.lblRgDatum.Size = new System.Drawing.Size(42, 16);
			this.lblRgDatum.TabIndex = 2;
			this.lblRgDatum.Text = "Datum:";
			// 
			// edtRgDatum
			// 
			this.edtRgDatum.EditValue = null;
			this.edtRgDatum.EnterMoveNextControl = true;
			this.edtRgDatum.Location = new System.Drawing.Point(337, 12);
			this.edtRgDatum.Name = "edtRgDatum";
            this.edtRgDatum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.edtRgDatum.Properties.Mask.EditMask = "D";
			this.edtRgDatum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.edtRgDatum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edtRgDatum.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtRgDatum.Size = new System.Drawing.Size(242, 22);
			this.edtRgDatum.TabIndex = 3;
			// 
			// grpRgKopf
			// 
			this.grpRgKopf.Controls.Add(this.edtRgKopf);
			this.grpRgKopf.Location = new System.Drawing.Point(12, 64);
			this.grpRgKopf.Name = "grpRgKopf";
			this.grpRgKopf.Size = new System.Drawing.Size(567, 86);
			this.grpRgKopf.TabIndex = 6;
			this.grpRgKopf.Text = "Kopftext";
			// 
			// edtRgKopf
			// 
			this.edtRgKopf.Location = new System.Drawing.Point(5, 23);
			this.edtRgKopf.Name = "edtRgKopf";
			this.edtRgKopf.Size = new System.Drawing.Size(557, 53);
			this.edtRgKopf.TabIndex = 0;
			// 
			// lblStornoNr
			// 
			this.lblStornoNr.Location = new System.Drawing.Point(194, 360);
			this.lblStornoNr.Name = "lblStornoNr";
			this.lblStornoNr.Size = new System.Drawing.Size(54, 16);
			this.lblStornoNr.TabIndex = 13;
			this.lblStornoNr.Text = "Nummer:";
			// 
			// panelStorno
			// 
			this.panelStorno.Location = new System.Drawing.Point(17, 489);
			this.panelStorno.Name = "panelStorno";
			this.panelStorno.Size = new System.Drawing.Size(361, 37);
			this.panelStorno.TabIndex = 14;
			this.panelStorno.Visible = false;
			// 
			// btnStorno
			// 
			this.btnStorno.Location = new System.Drawing.Point(12, 357);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(167, 23);
			this.btnStorno.TabIndex = 17;
			this.btnStorno.Text = "Rechnung stornieren...";
			this.btnStorno.UseVisualStyleBackColor = true;
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// edtStornoDt
			// 
			this.edtStornoDt.EnterMoveNextControl = true;
			this.edtStornoDt.Location = new System.Drawing.Point(81, 357);
			this.edtStornoDt.Name = "edtStornoDt";
			this.edtStornoDt.Properties.DisplayFormat.FormatString = "d";
			this.edtStornoDt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.edtStornoDt.Properties.EditFormat.FormatString = "d";
			this.edtStornoDt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.edtStornoDt.Properties.Mask.EditMask = "d";
			this.edtStornoDt.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.edtStornoDt.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.edtStornoDt.Properties.ReadOnly = true;
			this.edtStornoDt.Size = new System.Drawing.Size(107, 22);
			this.edtStornoDt.TabIndex = 16;
			// 
			// edtStornoNr
			// 
			this.edtStornoNr.EnterMoveNextControl = true;
			this.edtStornoNr.Location = new System.Drawing.Point(254, 358);
			this.edtStornoNr.Name = "edtStornoNr";
			this.edtStornoNr.Properties.ReadOnly = true;
			this.edtStornoNr.Size = new System.Drawing.Size(107, 22);
			this.edtStornoNr.TabIndex = 15;
			// 
			// lblStornoDt
			// 
			this.lblStornoDt.Location = new System.Drawing.Point(12, 361);
			this.lblStornoDt.Name = "lblStornoDt";
			this.lblStornoDt.Size = new System.Drawing.Size(77, 16);
			this.lblStornoDt.TabIndex = 14;
			this.lblStornoDt.Text = "Storniert am:";
			// 
			// frmAbrechEdit
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(591, 528);
			this.Controls.Add(this.edtStornoDt);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.edtStornoNr);
			this.Controls.Add(this.lblStornoDt);
			this.Controls.Add(this.panelStorno);
			this.Controls.Add(this.lblStornoNr);
			this.Controls.Add(this.grpRgKopf);
			this.Controls.Add(this.edtRgDatum);
			this.Controls.Add(this.lblRgDatum);
			this.Controls.Add(this.grpRgFuss);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.edtSumme);
			this.Controls.Add(this.edtNr);
			this.Controls.Add(this.edtKdName);
			this.Controls.Add(this.lblKdName);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gridData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmAbrechEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rechnung bearbeiten";
			((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtKdName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSumme.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpRgFuss)).EndInit();
			this.grpRgFuss.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edtRgFuss.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRgDatum.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtRgDatum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpRgKopf)).EndInit();
			this.grpRgKopf.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.edtRgKopf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStornoDt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtStornoNr.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

		private Instance dbInstance;
		protected DataWriter writer;

		private DataRow dr;
		private GridControl gridData;
		private GridView gridViewList;
		private SimpleButton btnOK;
		private SimpleButton btnCancel;
		private LabelControl lblNr;
		private LabelControl lblKdName;
		private TextEdit edtKdName;
		private TextEdit edtNr;
		private TextEdit edtSumme;
		private LabelControl labelControl1;
		private GroupControl grpRgFuss;
		private MemoEdit edtRgFuss;
		private LabelControl lblRgDatum;
		private DateEdit edtRgDatum;
		private GroupControl grpRgKopf;
		private MemoEdit edtRgKopf;
		private LabelControl lblStornoNr;
		private Panel panelStorno;
		private TextEdit edtStornoDt;
		private TextEdit edtStornoNr;
		private LabelControl lblStornoDt;
		private Button btnStorno;
		private bool storno;
		public bool Storno { get { return storno; } }
		private int gjahr = -1;
    }
}

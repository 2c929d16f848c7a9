using PELVIVEL.Getreideaufkauf.Database;
namespace PELVIVEL.Getreideaufkauf.Forms
{
  partial class frmAbrechPosEdit
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbrechPosEdit));
      this.gridDataPreis = new DevExpress.XtraGrid.GridControl();
      this.gridViewListPreis = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.lblNr = new DevExpress.XtraEditors.LabelControl();
      this.edtNr = new DevExpress.XtraEditors.TextEdit();
      this.btnNew = new DevExpress.XtraEditors.SimpleButton();
      this.btnDel = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.edtNetto = new DevExpress.XtraEditors.TextEdit();
      this.edtUST = new DevExpress.XtraEditors.TextEdit();
      this.edtBrutto = new DevExpress.XtraEditors.TextEdit();
      this.gridDataBetrag = new DevExpress.XtraGrid.GridControl();
      this.gridViewListBetrag = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.grpPreis = new DevExpress.XtraEditors.GroupControl();
      this.grpBetrag = new DevExpress.XtraEditors.GroupControl();
      ((System.ComponentModel.ISupportInitialize)(this.gridDataPreis)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewListPreis)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtNetto.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtUST.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBrutto.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridDataBetrag)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewListBetrag)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpPreis)).BeginInit();
      this.grpPreis.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpBetrag)).BeginInit();
      this.grpBetrag.SuspendLayout();
      this.SuspendLayout();
      // 
      // gridDataPreis
      // 
      this.gridDataPreis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridDataPreis.Location = new System.Drawing.Point(5, 23);
      this.gridDataPreis.MainView = this.gridViewListPreis;
      this.gridDataPreis.Name = "gridDataPreis";
      this.gridDataPreis.Size = new System.Drawing.Size(557, 152);
      this.gridDataPreis.TabIndex = 6;
      this.gridDataPreis.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewListPreis});
      // 
      // gridViewListPreis
      // 
      this.gridViewListPreis.GridControl = this.gridDataPreis;
      this.gridViewListPreis.Name = "gridViewListPreis";
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(171, 421);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(108, 23);
      this.btnOK.TabIndex = 13;
      this.btnOK.Text = "&OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(314, 421);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(108, 23);
      this.btnCancel.TabIndex = 14;
      this.btnCancel.Text = "&Abbrechen";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // lblNr
      // 
      this.lblNr.Location = new System.Drawing.Point(12, 15);
      this.lblNr.Name = "lblNr";
      this.lblNr.Size = new System.Drawing.Size(58, 16);
      this.lblNr.TabIndex = 0;
      this.lblNr.Text = "Lieferung:";
      // 
      // edtNr
      // 
      this.edtNr.EnterMoveNextControl = true;
      this.edtNr.Location = new System.Drawing.Point(94, 12);
      this.edtNr.Name = "edtNr";
      this.edtNr.Properties.ReadOnly = true;
      this.edtNr.Size = new System.Drawing.Size(129, 22);
      this.edtNr.TabIndex = 1;
      this.edtNr.TabStop = false;
      // 
      // btnNew
      // 
      this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
      this.btnNew.Location = new System.Drawing.Point(-3, 421);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(24, 23);
      this.btnNew.TabIndex = 13;
      this.btnNew.Visible = false;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // btnDel
      // 
      this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
      this.btnDel.Location = new System.Drawing.Point(27, 421);
      this.btnDel.Name = "btnDel";
      this.btnDel.Size = new System.Drawing.Size(24, 23);
      this.btnDel.TabIndex = 14;
      this.btnDel.Visible = false;
      this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(172, 388);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(35, 16);
      this.labelControl2.TabIndex = 7;
      this.labelControl2.Text = "Netto:";
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(315, 388);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(29, 16);
      this.labelControl3.TabIndex = 9;
      this.labelControl3.Text = "UST:";
      // 
      // labelControl4
      // 
      this.labelControl4.Location = new System.Drawing.Point(457, 388);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(39, 16);
      this.labelControl4.TabIndex = 11;
      this.labelControl4.Text = "Brutto:";
      // 
      // edtNetto
      // 
      this.edtNetto.EnterMoveNextControl = true;
      this.edtNetto.Location = new System.Drawing.Point(218, 385);
      this.edtNetto.Name = "edtNetto";
      this.edtNetto.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.edtNetto.Properties.Mask.EditMask = "c";
      this.edtNetto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.edtNetto.Properties.ReadOnly = true;
      this.edtNetto.Size = new System.Drawing.Size(71, 22);
      this.edtNetto.TabIndex = 8;
      this.edtNetto.TabStop = false;
      // 
      // edtUST
      // 
      this.edtUST.EnterMoveNextControl = true;
      this.edtUST.Location = new System.Drawing.Point(361, 385);
      this.edtUST.Name = "edtUST";
      this.edtUST.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.edtUST.Properties.Mask.EditMask = "c";
      this.edtUST.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.edtUST.Properties.ReadOnly = true;
      this.edtUST.Size = new System.Drawing.Size(71, 22);
      this.edtUST.TabIndex = 10;
      this.edtUST.TabStop = false;
      // 
      // edtBrutto
      // 
      this.edtBrutto.EnterMoveNextControl = true;
      this.edtBrutto.Location = new System.Drawing.Point(503, 385);
      this.edtBrutto.Name = "edtBrutto";
      this.edtBrutto.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.edtBrutto.Properties.Mask.EditMask = "c";
      this.edtBrutto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.edtBrutto.Properties.ReadOnly = true;
      this.edtBrutto.Size = new System.Drawing.Size(71, 22);
      this.edtBrutto.TabIndex = 12;
      this.edtBrutto.TabStop = false;
      // 
      // gridDataBetrag
      // 
      this.gridDataBetrag.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridDataBetrag.Location = new System.Drawing.Point(5, 23);
      this.gridDataBetrag.MainView = this.gridViewListBetrag;
      this.gridDataBetrag.Name = "gridDataBetrag";
      this.gridDataBetrag.Size = new System.Drawing.Size(557, 127);
      this.gridDataBetrag.TabIndex = 15;
      this.gridDataBetrag.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewListBetrag});
      // 
      // gridViewListBetrag
      // 
      this.gridViewListBetrag.GridControl = this.gridDataBetrag;
      this.gridViewListBetrag.Name = "gridViewListBetrag";
      // 
      // grpPreis
      // 
      this.grpPreis.Controls.Add(this.gridDataPreis);
      this.grpPreis.Location = new System.Drawing.Point(12, 38);
      this.grpPreis.Name = "grpPreis";
      this.grpPreis.Size = new System.Drawing.Size(567, 180);
      this.grpPreis.TabIndex = 16;
      this.grpPreis.Text = "Preisbildung (alle Angaben je {0} kg)";
      // 
      // grpBetrag
      // 
      this.grpBetrag.Controls.Add(this.gridDataBetrag);
      this.grpBetrag.Location = new System.Drawing.Point(12, 224);
      this.grpBetrag.Name = "grpBetrag";
      this.grpBetrag.Size = new System.Drawing.Size(567, 155);
      this.grpBetrag.TabIndex = 17;
      this.grpBetrag.Text = "Abrechnungsbeträge";
      // 
      // frmAbrechPosEdit
      // 
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(591, 456);
      this.Controls.Add(this.grpBetrag);
      this.Controls.Add(this.grpPreis);
      this.Controls.Add(this.edtBrutto);
      this.Controls.Add(this.edtUST);
      this.Controls.Add(this.edtNetto);
      this.Controls.Add(this.labelControl4);
      this.Controls.Add(this.labelControl3);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.btnDel);
      this.Controls.Add(this.btnNew);
      this.Controls.Add(this.edtNr);
      this.Controls.Add(this.lblNr);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "frmAbrechPosEdit";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Abrechnungsdetails für die ausgewählte Lieferung";
      ((System.ComponentModel.ISupportInitialize)(this.gridDataPreis)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewListPreis)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtNr.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtNetto.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtUST.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtBrutto.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridDataBetrag)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewListBetrag)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpPreis)).EndInit();
      this.grpPreis.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grpBetrag)).EndInit();
      this.grpBetrag.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraGrid.GridControl gridDataPreis;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewListPreis;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.LabelControl lblNr;
    private DevExpress.XtraEditors.TextEdit edtNr;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.SimpleButton btnDel;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.TextEdit edtNetto;
    private DevExpress.XtraEditors.TextEdit edtUST;
    private DevExpress.XtraEditors.TextEdit edtBrutto;
    private DevExpress.XtraGrid.GridControl gridDataBetrag;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewListBetrag;
    private DevExpress.XtraEditors.GroupControl grpPreis;
    private DevExpress.XtraEditors.GroupControl grpBetrag;

    protected Tools.SQL.DataWriter writer;
    private System.Data.DataRow dr;
  }
}

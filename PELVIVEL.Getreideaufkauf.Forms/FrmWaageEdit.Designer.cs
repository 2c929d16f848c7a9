namespace PELVIVEL.Getreideaufkauf.Forms
{
    partial class frmWaageEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (qry != null)
            {
                qry.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaageEdit));
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.grpEinfahrt = new DevExpress.XtraEditors.GroupControl();
            this.edtTxt1 = new DevExpress.XtraEditors.TextEdit();
            this.lblTxt1 = new DevExpress.XtraEditors.LabelControl();
            this.edtGewicht1 = new DevExpress.XtraEditors.TextEdit();
            this.lblGewicht1 = new DevExpress.XtraEditors.LabelControl();
            this.edtZeit1 = new DevExpress.XtraEditors.DateEdit();
            this.lblZeit1 = new DevExpress.XtraEditors.LabelControl();
            this.btnGewicht1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnInfoGewicht1 = new DevExpress.XtraEditors.SimpleButton();
            this.grpAusfahrt = new DevExpress.XtraEditors.GroupControl();
            this.edtTxt2 = new DevExpress.XtraEditors.TextEdit();
            this.lblTxt2 = new DevExpress.XtraEditors.LabelControl();
            this.edtGewicht2 = new DevExpress.XtraEditors.TextEdit();
            this.lblGewicht2 = new DevExpress.XtraEditors.LabelControl();
            this.edtZeit2 = new DevExpress.XtraEditors.DateEdit();
            this.lblZeit2 = new DevExpress.XtraEditors.LabelControl();
            this.btnGewicht2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnInfoGewicht2 = new DevExpress.XtraEditors.SimpleButton();
            this.lblKennzeichen1 = new DevExpress.XtraEditors.LabelControl();
            this.edtKennzeichen1 = new DevExpress.XtraEditors.TextEdit();
            this.lblKunde = new DevExpress.XtraEditors.LabelControl();
            this.lookUpKunde = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpArtikel = new DevExpress.XtraEditors.LookUpEdit();
            this.lblArtikel = new DevExpress.XtraEditors.LabelControl();
            this.lblFall = new DevExpress.XtraEditors.LabelControl();
            this.lookUpFall = new DevExpress.XtraEditors.LookUpEdit();
            this.edtSearchKunde = new DevExpress.XtraEditors.TextEdit();
            this.edtSearchArtikel = new DevExpress.XtraEditors.TextEdit();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.lblKennzeichen2 = new DevExpress.XtraEditors.LabelControl();
            this.edtKennzeichen2 = new DevExpress.XtraEditors.TextEdit();
            this.grpFlags = new DevExpress.XtraEditors.GroupControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.edtVorfracht3 = new DevExpress.XtraEditors.TextEdit();
            this.edtVorfracht2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cboxReinMdr = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxMuster = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxSenso = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboxHkft = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinLager = new DevExpress.XtraEditors.SpinEdit();
            this.lblLager = new DevExpress.XtraEditors.LabelControl();
            this.edtAnm = new DevExpress.XtraEditors.MemoEdit();
            this.lblAnm = new DevExpress.XtraEditors.LabelControl();
            this.lookUpSilo = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSilo = new DevExpress.XtraEditors.LabelControl();
            this.cboxReinKfz1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.edtAckerschlag = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.edtVorfracht = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblHinweis = new DevExpress.XtraEditors.LabelControl();
            this.edtFahrer = new DevExpress.XtraEditors.TextEdit();
            this.lblFahrer = new DevExpress.XtraEditors.LabelControl();
            this.lblWgNr = new DevExpress.XtraEditors.LabelControl();
            this.edtWgNr = new DevExpress.XtraEditors.TextEdit();
            this.spinWaage = new DevExpress.XtraEditors.SpinEdit();
            this.lblWaage = new DevExpress.XtraEditors.LabelControl();
            this.btnInfo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpEinfahrt)).BeginInit();
            this.grpEinfahrt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTxt1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGewicht1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAusfahrt)).BeginInit();
            this.grpAusfahrt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTxt2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGewicht2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtKennzeichen1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpKunde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpFall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearchKunde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtKennzeichen2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFlags)).BeginInit();
            this.grpFlags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtVorfracht3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtVorfracht2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxReinMdr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxMuster.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxSenso.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxHkft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAnm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpSilo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxReinKfz1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAckerschlag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtVorfracht.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFahrer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWgNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinWaage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(300, 513);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(108, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(160, 513);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(108, 23);
            this.btnOK.TabIndex = 21;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpEinfahrt
            // 
            this.grpEinfahrt.Controls.Add(this.edtTxt1);
            this.grpEinfahrt.Controls.Add(this.lblTxt1);
            this.grpEinfahrt.Controls.Add(this.edtGewicht1);
            this.grpEinfahrt.Controls.Add(this.lblGewicht1);
            this.grpEinfahrt.Controls.Add(this.edtZeit1);
            this.grpEinfahrt.Controls.Add(this.lblZeit1);
            this.grpEinfahrt.Controls.Add(this.btnGewicht1);
            this.grpEinfahrt.Controls.Add(this.btnInfoGewicht1);
            this.grpEinfahrt.Location = new System.Drawing.Point(12, 131);
            this.grpEinfahrt.Name = "grpEinfahrt";
            this.grpEinfahrt.Size = new System.Drawing.Size(545, 67);
            this.grpEinfahrt.TabIndex = 18;
            this.grpEinfahrt.Text = "Einfahrt (1. Wiegung)";
            // 
            // edtTxt1
            // 
            this.edtTxt1.EnterMoveNextControl = true;
            this.edtTxt1.Location = new System.Drawing.Point(439, 32);
            this.edtTxt1.Name = "edtTxt1";
            this.edtTxt1.Properties.MaxLength = 1000;
            this.edtTxt1.Size = new System.Drawing.Size(101, 20);
            this.edtTxt1.TabIndex = 7;
            // 
            // lblTxt1
            // 
            this.lblTxt1.Location = new System.Drawing.Point(363, 35);
            this.lblTxt1.Name = "lblTxt1";
            this.lblTxt1.Size = new System.Drawing.Size(58, 13);
            this.lblTxt1.TabIndex = 6;
            this.lblTxt1.Text = "Anmerkung:";
            // 
            // edtGewicht1
            // 
            this.edtGewicht1.EnterMoveNextControl = true;
            this.edtGewicht1.Location = new System.Drawing.Point(268, 32);
            this.edtGewicht1.Name = "edtGewicht1";
            this.edtGewicht1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.edtGewicht1.Properties.DisplayFormat.FormatString = "d";
            this.edtGewicht1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtGewicht1.Properties.EditFormat.FormatString = "d";
            this.edtGewicht1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtGewicht1.Properties.Mask.EditMask = "n0";
            this.edtGewicht1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtGewicht1.Properties.Mask.ShowPlaceHolders = false;
            this.edtGewicht1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtGewicht1.Size = new System.Drawing.Size(61, 20);
            this.edtGewicht1.TabIndex = 3;
            this.edtGewicht1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edtGewicht1_EditValueChanging);
            // 
            // lblGewicht1
            // 
            this.lblGewicht1.Location = new System.Drawing.Point(212, 35);
            this.lblGewicht1.Name = "lblGewicht1";
            this.lblGewicht1.Size = new System.Drawing.Size(42, 13);
            this.lblGewicht1.TabIndex = 2;
            this.lblGewicht1.Text = "Gewicht:";
            // 
            // edtZeit1
            // 
            this.edtZeit1.EditValue = null;
            this.edtZeit1.EnterMoveNextControl = true;
            this.edtZeit1.Location = new System.Drawing.Point(77, 32);
            this.edtZeit1.Name = "edtZeit1";
            this.edtZeit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtZeit1.Properties.DisplayFormat.FormatString = "g";
            this.edtZeit1.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtZeit1.Properties.Mask.EditMask = "g";
            this.edtZeit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.edtZeit1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtZeit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtZeit1.Size = new System.Drawing.Size(127, 20);
            this.edtZeit1.TabIndex = 1;
            // 
            // lblZeit1
            // 
            this.lblZeit1.Location = new System.Drawing.Point(5, 35);
            this.lblZeit1.Name = "lblZeit1";
            this.lblZeit1.Size = new System.Drawing.Size(57, 13);
            this.lblZeit1.TabIndex = 0;
            this.lblZeit1.Text = "Datum/Zeit:";
            // 
            // btnGewicht1
            // 
            this.btnGewicht1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnGewicht1.Location = new System.Drawing.Point(329, 32);
            this.btnGewicht1.Name = "btnGewicht1";
            this.btnGewicht1.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem1.Text = "Wiegen";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Fragt das aktuelle Gewicht von der Waage ab und übernimmt es in das nebenstehende Eingabefeld.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnGewicht1.SuperTip = superToolTip1;
            this.btnGewicht1.TabIndex = 5;
            this.btnGewicht1.Text = "=";
            this.btnGewicht1.Click += new System.EventHandler(this.btnGewicht1_Click);
            // 
            // btnInfoGewicht1
            // 
            this.btnInfoGewicht1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnInfoGewicht1.Location = new System.Drawing.Point(329, 32);
            this.btnInfoGewicht1.Name = "btnInfoGewicht1";
            this.btnInfoGewicht1.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem2.Text = "Waageninfo";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Zeigt alle Waagedaten zu dem Wiegevorgang an.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnInfoGewicht1.SuperTip = superToolTip2;
            this.btnInfoGewicht1.TabIndex = 4;
            this.btnInfoGewicht1.Text = "?";
            this.btnInfoGewicht1.Visible = false;
            this.btnInfoGewicht1.Click += new System.EventHandler(this.btnInfoGewicht1_Click);
            // 
            // grpAusfahrt
            // 
            this.grpAusfahrt.Controls.Add(this.edtTxt2);
            this.grpAusfahrt.Controls.Add(this.lblTxt2);
            this.grpAusfahrt.Controls.Add(this.edtGewicht2);
            this.grpAusfahrt.Controls.Add(this.lblGewicht2);
            this.grpAusfahrt.Controls.Add(this.edtZeit2);
            this.grpAusfahrt.Controls.Add(this.lblZeit2);
            this.grpAusfahrt.Controls.Add(this.btnGewicht2);
            this.grpAusfahrt.Controls.Add(this.btnInfoGewicht2);
            this.grpAusfahrt.Location = new System.Drawing.Point(12, 204);
            this.grpAusfahrt.Name = "grpAusfahrt";
            this.grpAusfahrt.Size = new System.Drawing.Size(545, 67);
            this.grpAusfahrt.TabIndex = 19;
            this.grpAusfahrt.Text = "Ausfahrt (2. Wiegung)";
            // 
            // edtTxt2
            // 
            this.edtTxt2.EnterMoveNextControl = true;
            this.edtTxt2.Location = new System.Drawing.Point(439, 32);
            this.edtTxt2.Name = "edtTxt2";
            this.edtTxt2.Properties.MaxLength = 1000;
            this.edtTxt2.Size = new System.Drawing.Size(101, 20);
            this.edtTxt2.TabIndex = 7;
            // 
            // lblTxt2
            // 
            this.lblTxt2.Location = new System.Drawing.Point(363, 35);
            this.lblTxt2.Name = "lblTxt2";
            this.lblTxt2.Size = new System.Drawing.Size(58, 13);
            this.lblTxt2.TabIndex = 6;
            this.lblTxt2.Text = "Anmerkung:";
            // 
            // edtGewicht2
            // 
            this.edtGewicht2.EnterMoveNextControl = true;
            this.edtGewicht2.Location = new System.Drawing.Point(268, 32);
            this.edtGewicht2.Name = "edtGewicht2";
            this.edtGewicht2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.edtGewicht2.Properties.DisplayFormat.FormatString = "d";
            this.edtGewicht2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtGewicht2.Properties.EditFormat.FormatString = "d";
            this.edtGewicht2.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.edtGewicht2.Properties.Mask.EditMask = "n0";
            this.edtGewicht2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.edtGewicht2.Properties.Mask.ShowPlaceHolders = false;
            this.edtGewicht2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtGewicht2.Size = new System.Drawing.Size(61, 20);
            this.edtGewicht2.TabIndex = 3;
            this.edtGewicht2.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edtGewicht2_EditValueChanging);
            // 
            // lblGewicht2
            // 
            this.lblGewicht2.Location = new System.Drawing.Point(212, 35);
            this.lblGewicht2.Name = "lblGewicht2";
            this.lblGewicht2.Size = new System.Drawing.Size(42, 13);
            this.lblGewicht2.TabIndex = 2;
            this.lblGewicht2.Text = "Gewicht:";
            // 
            // edtZeit2
            // 
            this.edtZeit2.EditValue = null;
            this.edtZeit2.EnterMoveNextControl = true;
            this.edtZeit2.Location = new System.Drawing.Point(77, 32);
            this.edtZeit2.Name = "edtZeit2";
            this.edtZeit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edtZeit2.Properties.DisplayFormat.FormatString = "g";
            this.edtZeit2.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtZeit2.Properties.Mask.EditMask = "g";
            this.edtZeit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.edtZeit2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edtZeit2.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtZeit2.Size = new System.Drawing.Size(129, 20);
            this.edtZeit2.TabIndex = 1;
            // 
            // lblZeit2
            // 
            this.lblZeit2.Location = new System.Drawing.Point(5, 35);
            this.lblZeit2.Name = "lblZeit2";
            this.lblZeit2.Size = new System.Drawing.Size(57, 13);
            this.lblZeit2.TabIndex = 0;
            this.lblZeit2.Text = "Datum/Zeit:";
            // 
            // btnGewicht2
            // 
            this.btnGewicht2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnGewicht2.Location = new System.Drawing.Point(329, 32);
            this.btnGewicht2.Name = "btnGewicht2";
            this.btnGewicht2.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem3.Text = "Wiegen";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Fragt das aktuelle Gewicht von der Waage ab und übernimmt es in das nebenstehende Eingabefeld.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnGewicht2.SuperTip = superToolTip3;
            this.btnGewicht2.TabIndex = 5;
            this.btnGewicht2.Text = "=";
            this.btnGewicht2.Click += new System.EventHandler(this.btnGewicht2_Click);
            // 
            // btnInfoGewicht2
            // 
            this.btnInfoGewicht2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnInfoGewicht2.Location = new System.Drawing.Point(329, 32);
            this.btnInfoGewicht2.Name = "btnInfoGewicht2";
            this.btnInfoGewicht2.Size = new System.Drawing.Size(24, 20);
            toolTipTitleItem4.Text = "Waageninfo";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Zeigt alle Waagedaten zu dem Wiegevorgang an.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnInfoGewicht2.SuperTip = superToolTip4;
            this.btnInfoGewicht2.TabIndex = 4;
            this.btnInfoGewicht2.Text = "?";
            this.btnInfoGewicht2.Visible = false;
            this.btnInfoGewicht2.Click += new System.EventHandler(this.btnInfoGewicht2_Click);
            // 
            // lblKennzeichen1
            // 
            this.lblKennzeichen1.Location = new System.Drawing.Point(11, 36);
            this.lblKennzeichen1.Name = "lblKennzeichen1";
            this.lblKennzeichen1.Size = new System.Drawing.Size(41, 13);
            this.lblKennzeichen1.TabIndex = 6;
            this.lblKennzeichen1.Text = "KFZ-Kz.:";
            // 
            // edtKennzeichen1
            // 
            this.edtKennzeichen1.EnterMoveNextControl = true;
            this.edtKennzeichen1.Location = new System.Drawing.Point(83, 33);
            this.edtKennzeichen1.Name = "edtKennzeichen1";
            this.edtKennzeichen1.Properties.MaxLength = 20;
            this.edtKennzeichen1.Size = new System.Drawing.Size(65, 20);
            this.edtKennzeichen1.TabIndex = 7;
            // 
            // lblKunde
            // 
            this.lblKunde.Location = new System.Drawing.Point(11, 72);
            this.lblKunde.Name = "lblKunde";
            this.lblKunde.Size = new System.Drawing.Size(34, 13);
            this.lblKunde.TabIndex = 12;
            this.lblKunde.Text = "Kunde:";
            // 
            // lookUpKunde
            // 
            this.lookUpKunde.EnterMoveNextControl = true;
            this.lookUpKunde.Location = new System.Drawing.Point(156, 69);
            this.lookUpKunde.Name = "lookUpKunde";
            this.lookUpKunde.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpKunde.Size = new System.Drawing.Size(401, 20);
            this.lookUpKunde.TabIndex = 14;
            this.lookUpKunde.EditValueChanged += new System.EventHandler(this.lookUpKunde_EditValueChanged);
            // 
            // lookUpArtikel
            // 
            this.lookUpArtikel.EnterMoveNextControl = true;
            this.lookUpArtikel.Location = new System.Drawing.Point(156, 95);
            this.lookUpArtikel.Name = "lookUpArtikel";
            this.lookUpArtikel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpArtikel.Size = new System.Drawing.Size(401, 20);
            this.lookUpArtikel.TabIndex = 17;
            this.lookUpArtikel.EditValueChanged += new System.EventHandler(this.lookUpArtikel_EditValueChanged);
            // 
            // lblArtikel
            // 
            this.lblArtikel.Location = new System.Drawing.Point(11, 98);
            this.lblArtikel.Name = "lblArtikel";
            this.lblArtikel.Size = new System.Drawing.Size(34, 13);
            this.lblArtikel.TabIndex = 15;
            this.lblArtikel.Text = "Artikel:";
            // 
            // lblFall
            // 
            this.lblFall.Location = new System.Drawing.Point(156, 10);
            this.lblFall.Name = "lblFall";
            this.lblFall.Size = new System.Drawing.Size(66, 13);
            this.lblFall.TabIndex = 2;
            this.lblFall.Text = "Geschäftsfall:";
            // 
            // lookUpFall
            // 
            this.lookUpFall.EnterMoveNextControl = true;
            this.lookUpFall.Location = new System.Drawing.Point(239, 7);
            this.lookUpFall.Name = "lookUpFall";
            this.lookUpFall.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpFall.Size = new System.Drawing.Size(194, 20);
            this.lookUpFall.TabIndex = 3;
            this.lookUpFall.EditValueChanged += new System.EventHandler(this.lookUpFall_EditValueChanged);
            // 
            // edtSearchKunde
            // 
            this.edtSearchKunde.EnterMoveNextControl = true;
            this.edtSearchKunde.Location = new System.Drawing.Point(85, 69);
            this.edtSearchKunde.Name = "edtSearchKunde";
            this.edtSearchKunde.Size = new System.Drawing.Size(65, 20);
            toolTipTitleItem5.Text = "Suchfeld Kunde";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Suche nach Kundennummer, Kundenname";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.edtSearchKunde.SuperTip = superToolTip5;
            this.edtSearchKunde.TabIndex = 13;
            // 
            // edtSearchArtikel
            // 
            this.edtSearchArtikel.EnterMoveNextControl = true;
            this.edtSearchArtikel.Location = new System.Drawing.Point(85, 95);
            this.edtSearchArtikel.Name = "edtSearchArtikel";
            this.edtSearchArtikel.Size = new System.Drawing.Size(65, 20);
            toolTipTitleItem6.Text = "Suchfeld Artikel";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Suche nach Artikelname, Artikelnummer";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.edtSearchArtikel.SuperTip = superToolTip6;
            this.edtSearchArtikel.TabIndex = 16;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // lblKennzeichen2
            // 
            this.lblKennzeichen2.Location = new System.Drawing.Point(156, 36);
            this.lblKennzeichen2.Name = "lblKennzeichen2";
            this.lblKennzeichen2.Size = new System.Drawing.Size(51, 13);
            this.lblKennzeichen2.TabIndex = 8;
            this.lblKennzeichen2.Text = "Anhänger:";
            // 
            // edtKennzeichen2
            // 
            this.edtKennzeichen2.EnterMoveNextControl = true;
            this.edtKennzeichen2.Location = new System.Drawing.Point(222, 33);
            this.edtKennzeichen2.Name = "edtKennzeichen2";
            this.edtKennzeichen2.Properties.MaxLength = 20;
            this.edtKennzeichen2.Size = new System.Drawing.Size(58, 20);
            this.edtKennzeichen2.TabIndex = 9;
            // 
            // grpFlags
            // 
            this.grpFlags.Controls.Add(this.labelControl10);
            this.grpFlags.Controls.Add(this.labelControl9);
            this.grpFlags.Controls.Add(this.edtVorfracht3);
            this.grpFlags.Controls.Add(this.edtVorfracht2);
            this.grpFlags.Controls.Add(this.labelControl8);
            this.grpFlags.Controls.Add(this.cboxReinMdr);
            this.grpFlags.Controls.Add(this.cboxMuster);
            this.grpFlags.Controls.Add(this.cboxSenso);
            this.grpFlags.Controls.Add(this.cboxHkft);
            this.grpFlags.Controls.Add(this.spinLager);
            this.grpFlags.Controls.Add(this.lblLager);
            this.grpFlags.Controls.Add(this.edtAnm);
            this.grpFlags.Controls.Add(this.lblAnm);
            this.grpFlags.Controls.Add(this.lookUpSilo);
            this.grpFlags.Controls.Add(this.lblSilo);
            this.grpFlags.Controls.Add(this.cboxReinKfz1);
            this.grpFlags.Controls.Add(this.labelControl5);
            this.grpFlags.Controls.Add(this.labelControl6);
            this.grpFlags.Controls.Add(this.labelControl7);
            this.grpFlags.Controls.Add(this.labelControl4);
            this.grpFlags.Controls.Add(this.edtAckerschlag);
            this.grpFlags.Controls.Add(this.labelControl3);
            this.grpFlags.Controls.Add(this.labelControl2);
            this.grpFlags.Controls.Add(this.edtVorfracht);
            this.grpFlags.Controls.Add(this.labelControl1);
            this.grpFlags.Location = new System.Drawing.Point(12, 277);
            this.grpFlags.Name = "grpFlags";
            this.grpFlags.Size = new System.Drawing.Size(545, 226);
            this.grpFlags.TabIndex = 20;
            this.grpFlags.Text = "zusätzliche Angaben";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(408, 108);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(10, 13);
            this.labelControl10.TabIndex = 17;
            this.labelControl10.Text = "3.";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(264, 108);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(10, 13);
            this.labelControl9.TabIndex = 15;
            this.labelControl9.Text = "2.";
            // 
            // edtVorfracht3
            // 
            this.edtVorfracht3.EnterMoveNextControl = true;
            this.edtVorfracht3.Location = new System.Drawing.Point(425, 105);
            this.edtVorfracht3.Name = "edtVorfracht3";
            this.edtVorfracht3.Properties.MaxLength = 100;
            this.edtVorfracht3.Size = new System.Drawing.Size(115, 20);
            this.edtVorfracht3.TabIndex = 18;
            // 
            // edtVorfracht2
            // 
            this.edtVorfracht2.EnterMoveNextControl = true;
            this.edtVorfracht2.Location = new System.Drawing.Point(281, 105);
            this.edtVorfracht2.Name = "edtVorfracht2";
            this.edtVorfracht2.Properties.MaxLength = 100;
            this.edtVorfracht2.Size = new System.Drawing.Size(114, 20);
            this.edtVorfracht2.TabIndex = 16;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(110, 108);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(10, 13);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "1.";
            // 
            // cboxReinMdr
            // 
            this.cboxReinMdr.EnterMoveNextControl = true;
            this.cboxReinMdr.Location = new System.Drawing.Point(127, 53);
            this.cboxReinMdr.Name = "cboxReinMdr";
            this.cboxReinMdr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxReinMdr.Properties.Items.AddRange(new object[] {
            "Nein",
            "Ja",
            "Besenrein",
            "Waschstrasse"});
            this.cboxReinMdr.Properties.MaxLength = 100;
            this.cboxReinMdr.Size = new System.Drawing.Size(131, 20);
            this.cboxReinMdr.TabIndex = 5;
            // 
            // cboxMuster
            // 
            this.cboxMuster.EnterMoveNextControl = true;
            this.cboxMuster.Location = new System.Drawing.Point(411, 28);
            this.cboxMuster.Name = "cboxMuster";
            this.cboxMuster.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxMuster.Properties.Items.AddRange(new object[] {
            "Nein",
            "Ja"});
            this.cboxMuster.Properties.MaxLength = 100;
            this.cboxMuster.Size = new System.Drawing.Size(129, 20);
            this.cboxMuster.TabIndex = 3;
            // 
            // cboxSenso
            // 
            this.cboxSenso.EnterMoveNextControl = true;
            this.cboxSenso.Location = new System.Drawing.Point(411, 53);
            this.cboxSenso.Name = "cboxSenso";
            this.cboxSenso.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxSenso.Properties.Items.AddRange(new object[] {
            "Nein",
            "Ja"});
            this.cboxSenso.Properties.MaxLength = 100;
            this.cboxSenso.Size = new System.Drawing.Size(129, 20);
            this.cboxSenso.TabIndex = 7;
            // 
            // cboxHkft
            // 
            this.cboxHkft.EnterMoveNextControl = true;
            this.cboxHkft.Location = new System.Drawing.Point(411, 79);
            this.cboxHkft.Name = "cboxHkft";
            this.cboxHkft.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxHkft.Properties.Items.AddRange(new object[] {
            "Nein",
            "Ja"});
            this.cboxHkft.Properties.MaxLength = 100;
            this.cboxHkft.Size = new System.Drawing.Size(129, 20);
            this.cboxHkft.TabIndex = 11;
            // 
            // spinLager
            // 
            this.spinLager.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLager.EnterMoveNextControl = true;
            this.spinLager.Location = new System.Drawing.Point(127, 138);
            this.spinLager.Name = "spinLager";
            this.spinLager.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinLager.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLager.Properties.Mask.EditMask = "n0";
            this.spinLager.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.spinLager.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLager.Size = new System.Drawing.Size(46, 20);
            this.spinLager.TabIndex = 20;
            // 
            // lblLager
            // 
            this.lblLager.Location = new System.Drawing.Point(5, 141);
            this.lblLager.Name = "lblLager";
            this.lblLager.Size = new System.Drawing.Size(56, 13);
            this.lblLager.TabIndex = 19;
            this.lblLager.Text = "Lagerstelle:";
            // 
            // edtAnm
            // 
            this.edtAnm.Location = new System.Drawing.Point(127, 166);
            this.edtAnm.Name = "edtAnm";
            this.edtAnm.Properties.MaxLength = 1024;
            this.edtAnm.Size = new System.Drawing.Size(413, 49);
            this.edtAnm.TabIndex = 26;
            // 
            // lblAnm
            // 
            this.lblAnm.Location = new System.Drawing.Point(5, 166);
            this.lblAnm.Name = "lblAnm";
            this.lblAnm.Size = new System.Drawing.Size(86, 13);
            this.lblAnm.TabIndex = 25;
            this.lblAnm.Text = "weitere Angaben:";
            // 
            // lookUpSilo
            // 
            this.lookUpSilo.EnterMoveNextControl = true;
            this.lookUpSilo.Location = new System.Drawing.Point(411, 138);
            this.lookUpSilo.Name = "lookUpSilo";
            this.lookUpSilo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpSilo.Size = new System.Drawing.Size(129, 20);
            toolTipTitleItem7.Text = "Vorauswahl der Silozelle";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Lieferungen werden der aktuell offenen Charge der gewählten Silozelle zugeordnet.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.lookUpSilo.SuperTip = superToolTip7;
            this.lookUpSilo.TabIndex = 22;
            // 
            // lblSilo
            // 
            this.lblSilo.Location = new System.Drawing.Point(287, 141);
            this.lblSilo.Name = "lblSilo";
            this.lblSilo.Size = new System.Drawing.Size(41, 13);
            this.lblSilo.TabIndex = 21;
            this.lblSilo.Text = "Silozelle:";
            // 
            // cboxReinKfz1
            // 
            this.cboxReinKfz1.EnterMoveNextControl = true;
            this.cboxReinKfz1.Location = new System.Drawing.Point(127, 79);
            this.cboxReinKfz1.Name = "cboxReinKfz1";
            this.cboxReinKfz1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxReinKfz1.Properties.Items.AddRange(new object[] {
            "Nein",
            "Ja",
            "Besenrein",
            "Waschstrasse",
            "restlose Entleerung"});
            this.cboxReinKfz1.Properties.MaxLength = 100;
            this.cboxReinKfz1.Size = new System.Drawing.Size(131, 20);
            this.cboxReinKfz1.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(287, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(102, 13);
            this.labelControl5.TabIndex = 6;
            this.labelControl5.Text = "Sensorische Prüfung:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(287, 31);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(73, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Kontrollmuster:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(287, 82);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(102, 13);
            this.labelControl7.TabIndex = 10;
            this.labelControl7.Text = "aus österr. Herkunft:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 56);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(96, 13);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Mähdrescherreinig.:";
            // 
            // edtAckerschlag
            // 
            this.edtAckerschlag.EnterMoveNextControl = true;
            this.edtAckerschlag.Location = new System.Drawing.Point(127, 28);
            this.edtAckerschlag.Name = "edtAckerschlag";
            this.edtAckerschlag.Properties.MaxLength = 100;
            this.edtAckerschlag.Size = new System.Drawing.Size(130, 20);
            this.edtAckerschlag.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(5, 31);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(61, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Ackerschlag:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 82);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(93, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Fahrzeugreinigung:";
            // 
            // edtVorfracht
            // 
            this.edtVorfracht.EnterMoveNextControl = true;
            this.edtVorfracht.Location = new System.Drawing.Point(127, 105);
            this.edtVorfracht.Name = "edtVorfracht";
            this.edtVorfracht.Properties.MaxLength = 100;
            this.edtVorfracht.Size = new System.Drawing.Size(131, 20);
            this.edtVorfracht.TabIndex = 14;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 108);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(49, 13);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "Vorfracht:";
            // 
            // lblHinweis
            // 
            this.lblHinweis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHinweis.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblHinweis.Appearance.Options.UseForeColor = true;
            this.lblHinweis.Location = new System.Drawing.Point(12, 538);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Size = new System.Drawing.Size(40, 13);
            this.lblHinweis.TabIndex = 23;
            this.lblHinweis.Text = "Hinweis:";
            // 
            // edtFahrer
            // 
            this.edtFahrer.EnterMoveNextControl = true;
            this.edtFahrer.Location = new System.Drawing.Point(335, 33);
            this.edtFahrer.Name = "edtFahrer";
            this.edtFahrer.Properties.MaxLength = 100;
            this.edtFahrer.Size = new System.Drawing.Size(222, 20);
            this.edtFahrer.TabIndex = 11;
            // 
            // lblFahrer
            // 
            this.lblFahrer.Location = new System.Drawing.Point(286, 36);
            this.lblFahrer.Name = "lblFahrer";
            this.lblFahrer.Size = new System.Drawing.Size(36, 13);
            this.lblFahrer.TabIndex = 10;
            this.lblFahrer.Text = "Fahrer:";
            // 
            // lblWgNr
            // 
            this.lblWgNr.Location = new System.Drawing.Point(11, 10);
            this.lblWgNr.Name = "lblWgNr";
            this.lblWgNr.Size = new System.Drawing.Size(59, 13);
            this.lblWgNr.TabIndex = 0;
            this.lblWgNr.Text = "Waagzettel:";
            // 
            // edtWgNr
            // 
            this.edtWgNr.EnterMoveNextControl = true;
            this.edtWgNr.Location = new System.Drawing.Point(83, 7);
            this.edtWgNr.Name = "edtWgNr";
            this.edtWgNr.Properties.MaxLength = 20;
            this.edtWgNr.Properties.ReadOnly = true;
            this.edtWgNr.Size = new System.Drawing.Size(65, 20);
            toolTipTitleItem8.Text = "Waagzettelnummer";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = " wird fortlaufend automatisch vergeben";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.edtWgNr.SuperTip = superToolTip8;
            this.edtWgNr.TabIndex = 1;
            // 
            // spinWaage
            // 
            this.spinWaage.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinWaage.EnterMoveNextControl = true;
            this.spinWaage.Location = new System.Drawing.Point(516, 7);
            this.spinWaage.Name = "spinWaage";
            this.spinWaage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinWaage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinWaage.Properties.Mask.EditMask = "f0";
            this.spinWaage.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.spinWaage.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinWaage.Size = new System.Drawing.Size(41, 20);
            toolTipTitleItem9.Text = "Auswahl der Waage";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Unterscheidung nach Waage bei Verwendung mehrerer Waagen.\r\nVorbelegt mit der für diesen PC  festgelegten Waagennummer.";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.spinWaage.SuperTip = superToolTip9;
            this.spinWaage.TabIndex = 5;
            // 
            // lblWaage
            // 
            this.lblWaage.Location = new System.Drawing.Point(465, 10);
            this.lblWaage.Name = "lblWaage";
            this.lblWaage.Size = new System.Drawing.Size(38, 13);
            this.lblWaage.TabIndex = 4;
            this.lblWaage.Text = "Waage:";
            // 
            // btnInfo
            // 
            this.btnInfo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnInfo.Image")));
            this.btnInfo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnInfo.Location = new System.Drawing.Point(435, 4);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(24, 23);
            toolTipTitleItem10.Text = "Summen-Anzeige";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Ermittelt die Summe der Ausgänge im Geschäftsjahr für den unten gewählten Kunden und Artikel.\r\n(z.B. für Vergleich mit Kontrakten)";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.btnInfo.SuperTip = superToolTip10;
            this.btnInfo.TabIndex = 24;
            this.btnInfo.Visible = false;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // frmWaageEdit
            // 
            this.ClientSize = new System.Drawing.Size(569, 553);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.lblWaage);
            this.Controls.Add(this.spinWaage);
            this.Controls.Add(this.edtWgNr);
            this.Controls.Add(this.lblWgNr);
            this.Controls.Add(this.edtFahrer);
            this.Controls.Add(this.lblFahrer);
            this.Controls.Add(this.lblHinweis);
            this.Controls.Add(this.grpFlags);
            this.Controls.Add(this.edtKennzeichen2);
            this.Controls.Add(this.lblKennzeichen2);
            this.Controls.Add(this.edtSearchArtikel);
            this.Controls.Add(this.edtSearchKunde);
            this.Controls.Add(this.lookUpFall);
            this.Controls.Add(this.lblFall);
            this.Controls.Add(this.lblKunde);
            this.Controls.Add(this.lookUpKunde);
            this.Controls.Add(this.lookUpArtikel);
            this.Controls.Add(this.lblArtikel);
            this.Controls.Add(this.edtKennzeichen1);
            this.Controls.Add(this.lblKennzeichen1);
            this.Controls.Add(this.grpAusfahrt);
            this.Controls.Add(this.grpEinfahrt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmWaageEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Waage";
            ((System.ComponentModel.ISupportInitialize)(this.grpEinfahrt)).EndInit();
            this.grpEinfahrt.ResumeLayout(false);
            this.grpEinfahrt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTxt1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGewicht1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAusfahrt)).EndInit();
            this.grpAusfahrt.ResumeLayout(false);
            this.grpAusfahrt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtTxt2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtGewicht2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtKennzeichen1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpKunde.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpFall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearchKunde.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtKennzeichen2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFlags)).EndInit();
            this.grpFlags.ResumeLayout(false);
            this.grpFlags.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtVorfracht3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtVorfracht2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxReinMdr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxMuster.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxSenso.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxHkft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAnm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpSilo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboxReinKfz1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAckerschlag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtVorfracht.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtFahrer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWgNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinWaage.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.GroupControl grpEinfahrt;
        private DevExpress.XtraEditors.GroupControl grpAusfahrt;
        private DevExpress.XtraEditors.LabelControl lblKennzeichen1;
        private DevExpress.XtraEditors.TextEdit edtKennzeichen1;
        private DevExpress.XtraEditors.DateEdit edtZeit1;
        private DevExpress.XtraEditors.LabelControl lblZeit1;
        private DevExpress.XtraEditors.TextEdit edtGewicht1;
        private DevExpress.XtraEditors.LabelControl lblGewicht1;
        private DevExpress.XtraEditors.TextEdit edtGewicht2;
        private DevExpress.XtraEditors.LabelControl lblGewicht2;
        private DevExpress.XtraEditors.DateEdit edtZeit2;
        private DevExpress.XtraEditors.LabelControl lblZeit2;
        private DevExpress.XtraEditors.LabelControl lblKunde;
        private DevExpress.XtraEditors.LookUpEdit lookUpKunde;
        private DevExpress.XtraEditors.LookUpEdit lookUpArtikel;
        private DevExpress.XtraEditors.LabelControl lblArtikel;
        private DevExpress.XtraEditors.LabelControl lblFall;
        private DevExpress.XtraEditors.LookUpEdit lookUpFall;
        private DevExpress.XtraEditors.TextEdit edtSearchKunde;
        private DevExpress.XtraEditors.TextEdit edtSearchArtikel;
        private DevExpress.XtraEditors.SimpleButton btnGewicht1;
        private DevExpress.XtraEditors.SimpleButton btnGewicht2;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.LabelControl lblKennzeichen2;
        private DevExpress.XtraEditors.TextEdit edtKennzeichen2;
        private DevExpress.XtraEditors.TextEdit edtTxt1;
        private DevExpress.XtraEditors.LabelControl lblTxt1;
        private DevExpress.XtraEditors.TextEdit edtTxt2;
        private DevExpress.XtraEditors.LabelControl lblTxt2;
        private DevExpress.XtraEditors.GroupControl grpFlags;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit edtAckerschlag;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit edtVorfracht;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ComboBoxEdit cboxReinKfz1;
        private DevExpress.XtraEditors.LabelControl lblHinweis;
        private DevExpress.XtraEditors.LookUpEdit lookUpSilo;
        private DevExpress.XtraEditors.LabelControl lblSilo;
        private DevExpress.XtraEditors.TextEdit edtFahrer;
        private DevExpress.XtraEditors.LabelControl lblFahrer;
        private DevExpress.XtraEditors.LabelControl lblAnm;
        private DevExpress.XtraEditors.MemoEdit edtAnm;
        private DevExpress.XtraEditors.SpinEdit spinLager;
        private DevExpress.XtraEditors.LabelControl lblLager;
        private DevExpress.XtraEditors.SimpleButton btnInfoGewicht1;
        private DevExpress.XtraEditors.SimpleButton btnInfoGewicht2;
        private DevExpress.XtraEditors.TextEdit edtWgNr;
        private DevExpress.XtraEditors.LabelControl lblWgNr;
        private DevExpress.XtraEditors.ComboBoxEdit cboxHkft;
        private DevExpress.XtraEditors.ComboBoxEdit cboxSenso;
        private DevExpress.XtraEditors.ComboBoxEdit cboxMuster;
        private DevExpress.XtraEditors.ComboBoxEdit cboxReinMdr;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit edtVorfracht3;
        private DevExpress.XtraEditors.TextEdit edtVorfracht2;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblWaage;
        private DevExpress.XtraEditors.SpinEdit spinWaage;
        private DevExpress.XtraEditors.SimpleButton btnInfo;
    }
}

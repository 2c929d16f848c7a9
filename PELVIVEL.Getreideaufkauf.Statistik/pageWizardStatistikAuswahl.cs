/*
 * Wizard page that extends the base selection page with radio groups for what a statistic
 * measures: weight kind (Menge), purchase measure (Aufkauf), reference date (Stichtag) and
 * direction of deliveries (EA). Typed properties convert each group's EditValue to or from an enum
 * or int. The caller decides through the Show methods which groups are visible and which date
 * options exist. On load, empty period fields are filled from the fiscal year of dbInstance and
 * the Abrechnung checkboxes are hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PELVIVEL.Tools;
using PELVIVEL.Tools.Wizard;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Forms;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
	public class pageWizardStatistikAuswahl : PELVIVEL.Getreideaufkauf.Forms.pageWizardWSAuswahl
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Menge and Aufkauf share location and size; Aufkauf starts hidden, so Menge is what shows
		/// by default.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioStatistikMenge;
		private System.Windows.Forms.Label lblStatistikMenge;
		private DevExpress.XtraEditors.RadioGroup radioStatistikAufkauf;
		private System.Windows.Forms.Label lblStatistikEA;
		private DevExpress.XtraEditors.RadioGroup radioGrpEA;
		/// <summary>
		/// Has no items until ShowRadioStatistikStichtag adds them; its designer value is 0.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioStatistikStichtag;

		public pageWizardStatistikAuswahl()
		{
            AllowSelectAllArtikel = true;
            AllowSelectAllKunde = true;

			InitializeComponent();
		}

		public StatistikMenge Menge
		{
			// EditValue must hold a boxed int, as set by the designer and the item values; any
			// other boxed type throws InvalidCastException here.
			get { return (StatistikMenge) (int) radioStatistikMenge.EditValue; }
			set { radioStatistikMenge.EditValue = (int) value; }
		}
		
		public StatistikAufkauf Aufkauf
		{
			// The designer default 0 maps to the first Aufkauf item.
			get { return (StatistikAufkauf) (int) radioStatistikAufkauf.EditValue; }
			set { radioStatistikAufkauf.EditValue = (int) value; }
		}
		
		public StatistikStichtag Stichtag
		{
			get { return (StatistikStichtag) (int) radioStatistikStichtag.EditValue; }
			set { radioStatistikStichtag.EditValue = (int) value; }
		}

		public int FallEA
		{
			// The EA items carry decimal values (1 = Anlieferungen, -1 = Auslieferungen), so the
			// setter converts to decimal to match an item.
			get { return Convert.ToInt32(radioGrpEA.EditValue); }
			set { radioGrpEA.EditValue = Convert.ToDecimal(value); }
		}

		public string LabelZeitraum
		{
			// lblZeitraum comes from the base page; its designer text here is "Die im Zeitraum:".
			get { return lblZeitraum.Text; }
			set { lblZeitraum.Text = value; }
		}

		public void ShowRadioStatistikMenge(bool show)
		{
			radioStatistikMenge.Visible = show;
			// Menge and Aufkauf groups share the same position and this label, so it stays visible
			// while either group is.
			lblStatistikMenge.Visible = radioStatistikAufkauf.Visible || show;
		}

		public void ShowRadioStatistikAufkauf(bool show)
		{
			radioStatistikAufkauf.Visible = show;
			// Mirrors ShowRadioStatistikMenge so the shared label stays visible while either group
			// is.
			lblStatistikMenge.Visible = show || radioStatistikMenge.Visible;
		}

		public void ShowRadioStatistikEA(bool show)
		{
			// The chained assignment gives group and label the same visibility.
			lblStatistikEA.Visible = radioGrpEA.Visible = show;
		}

		public void ShowRadioStatistikStichtag(bool showWiegedatum, bool showLieferdatum, bool showAbrechnungsdatum)
		{
			// Item values stay 0, 1 and 2 whichever dates are shown, so Stichtag maps by value,
			// not by position.
			radioStatistikStichtag.Properties.Items.Clear();
			// Example: with only Liefer- and Abrechnungsdatum shown, the items hold values 1 and
			// 2, so the first one gets Stichtag value 1. If every flag is false, the group is left
			// with no items.
			if (showWiegedatum) radioStatistikStichtag.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "verwogen wurden"));
			if (showLieferdatum) radioStatistikStichtag.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "angeliefert wurden"));
			if (showAbrechnungsdatum) radioStatistikStichtag.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "abgerechnet wurden"));

			// Selects the first date option shown.
			radioStatistikStichtag.SelectedIndex = 0;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);

			// Skipped in the designer so that dbInstance is not used there.
			if (!DesignMode)
			{
				// Only empty dates are filled, so values set before loading are kept. The end
				// defaults to today when CompareGJahr(today) is 0, otherwise GJahrEnde.
				if (edtZeit1.EditValue == null || edtZeit1.EditValue == DBNull.Value)
					edtZeit1.EditValue = dbInstance.GJahrStart;
				if (edtZeit2.EditValue == null || edtZeit2.EditValue == DBNull.Value)
					edtZeit2.EditValue = dbInstance.CompareGJahr(DateTime.Today) == 0 ? DateTime.Today : dbInstance.GJahrEnde;

				// The base page's Abrechnung checkboxes are not used on this page.
				chkMitAbrechnung.Visible = chkOhneAbrechnung.Visible = false;
			}
		}

		protected internal override bool OnSetActive()
		{
			// If the base page refuses activation, the buttons stay unchanged.
			if (!base.OnSetActive())
				return false;

			// Back is not offered from this page.
			Wizard.SetWizardButtons(WizardButton.Cancel | WizardButton.Next);

			return true;
		}
		
		protected override void Dispose( bool disposing )
		{
			// The components container is only disposed on an explicit Dispose; base.Dispose runs
			// in every case.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pageWizardStatistikAuswahl));
			this.radioStatistikMenge = new DevExpress.XtraEditors.RadioGroup();
			this.lblStatistikMenge = new System.Windows.Forms.Label();
			this.radioStatistikAufkauf = new DevExpress.XtraEditors.RadioGroup();
			this.lblStatistikEA = new System.Windows.Forms.Label();
			this.radioGrpEA = new DevExpress.XtraEditors.RadioGroup();
			this.radioStatistikStichtag = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpKunde.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMitAbrechnung.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOhneAbrechnung.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchKunde.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLager.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioStatistikMenge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioStatistikAufkauf.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGrpEA.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioStatistikStichtag.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// edtZeit1
			// 
			this.edtZeit1.EditValue = null;
			// 
			// edtZeit1.Properties
			// 
			this.edtZeit1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.edtZeit1.Properties.Mask.UseMaskAsDisplayFormat = true;
			// 
			// edtZeit1.Properties.VistaTimeProperties
			// 
			this.edtZeit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtZeit1.Size = new System.Drawing.Size(136, 20);
			// 
			// edtZeit2
			// 
			this.edtZeit2.EditValue = null;
			// 
			// edtZeit2.Properties
			// 
			this.edtZeit2.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.edtZeit2.Properties.Mask.UseMaskAsDisplayFormat = true;
			// 
			// edtZeit2.Properties.VistaTimeProperties
			// 
			this.edtZeit2.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton(),
																													 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.edtZeit2.Size = new System.Drawing.Size(136, 20);
			// 
			// lblZeitraum
			// 
			this.lblZeitraum.Size = new System.Drawing.Size(83, 13);
			this.lblZeitraum.Text = "Die im Zeitraum:";
			// 
			// lblBis
			// 
			this.lblBis.Location = new System.Drawing.Point(288, 188);
			// 
			// chkLager
			// 
			this.chkLager.TabIndex = 15;
			// 
			// spinLager
			// 
			this.spinLager.Properties.Mask.EditMask = "n0";
			this.spinLager.TabIndex = 16;
			// 
			// pageWizardStatistikAuswahl
			// 
			this.m_subtitleLabel.Text = "Geben Sie an, welche Lieferungen in die Statistik einbezogen werden sollen.";
			this.m_headerPicture.Image = ((System.Drawing.Image)(resources.GetObject("m_headerPicture.Image")));
			// 
			// radioStatistikMenge
			// 
			this.radioStatistikMenge.EditValue = 1;
			this.radioStatistikMenge.Location = new System.Drawing.Point(119, 270);
			this.radioStatistikMenge.Name = "radioStatistikMenge";
			this.radioStatistikMenge.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Bruttogewichte"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Nettogewichte"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Abrechnungsgewichte (Netto abzüglich Eingabe 'Trocken retour')")});
			this.radioStatistikMenge.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radioStatistikMenge.Size = new System.Drawing.Size(557, 65);
			this.radioStatistikMenge.TabIndex = 16;
			// 
			// lblStatistikMenge
			// 
			this.lblStatistikMenge.AutoSize = true;
			this.lblStatistikMenge.Location = new System.Drawing.Point(11, 270);
			this.lblStatistikMenge.Name = "lblStatistikMenge";
			this.lblStatistikMenge.Size = new System.Drawing.Size(62, 13);
			this.lblStatistikMenge.TabIndex = 17;
			this.lblStatistikMenge.Text = "Statistik für:";
			// 
			// radioStatistikAufkauf
			// 
			this.radioStatistikAufkauf.EditValue = 0;
			this.radioStatistikAufkauf.Location = new System.Drawing.Point(119, 270);
			this.radioStatistikAufkauf.Name = "radioStatistikAufkauf";
			this.radioStatistikAufkauf.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																														  new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "übernommene Mengen (erstmalig abgerechnete Lieferungen)"),
																														  new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Warenwerte in €"),
																														  new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Abrechnungsbeträge in €")});
			this.radioStatistikAufkauf.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radioStatistikAufkauf.Size = new System.Drawing.Size(557, 65);
			this.radioStatistikAufkauf.TabIndex = 18;
			this.radioStatistikAufkauf.Visible = false;
			// 
			// lblStatistikEA
			// 
			this.lblStatistikEA.AutoSize = true;
			this.lblStatistikEA.Location = new System.Drawing.Point(116, 345);
			this.lblStatistikEA.Name = "lblStatistikEA";
			this.lblStatistikEA.Size = new System.Drawing.Size(77, 13);
			this.lblStatistikEA.TabIndex = 24;
			this.lblStatistikEA.Text = "Geschäftsfälle:";
			// 
			// radioGrpEA
			// 
			this.radioGrpEA.EditValue = ((System.Decimal)(1));
			this.radioGrpEA.Location = new System.Drawing.Point(238, 341);
			this.radioGrpEA.Name = "radioGrpEA";
			// 
			// radioGrpEA.Properties
			// 
			this.radioGrpEA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGrpEA.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																											   new DevExpress.XtraEditors.Controls.RadioGroupItem(((System.Decimal)(1)), "Anlieferungen"),
																											   new DevExpress.XtraEditors.Controls.RadioGroupItem(((System.Decimal)(-1)), "Auslieferungen")});
			this.radioGrpEA.Size = new System.Drawing.Size(438, 24);
			this.radioGrpEA.TabIndex = 23;
			// 
			// radioStatistikStichtag
			// 
			this.radioStatistikStichtag.EditValue = 0;
			this.radioStatistikStichtag.Location = new System.Drawing.Point(514, 175);
			this.radioStatistikStichtag.Name = "radioStatistikStichtag";
			this.radioStatistikStichtag.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radioStatistikStichtag.Size = new System.Drawing.Size(168, 49);
			this.radioStatistikStichtag.TabIndex = 14;
			// 
			// pageWizardStatistikAuswahl
			// 
			this.Controls.Add(this.radioStatistikStichtag);
			this.Controls.Add(this.lblStatistikEA);
			this.Controls.Add(this.radioGrpEA);
			this.Controls.Add(this.lblStatistikMenge);
			this.Controls.Add(this.radioStatistikAufkauf);
			this.Controls.Add(this.radioStatistikMenge);
			this.Name = "pageWizardStatistikAuswahl";
			this.Controls.SetChildIndex(this.chkMitAbrechnung, 0);
			this.Controls.SetChildIndex(this.chkOhneAbrechnung, 0);
			this.Controls.SetChildIndex(this.radioStatistikMenge, 0);
			this.Controls.SetChildIndex(this.radioStatistikAufkauf, 0);
			this.Controls.SetChildIndex(this.spinLager, 0);
			this.Controls.SetChildIndex(this.chkLager, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.Controls.SetChildIndex(this.lookUpArtikel, 0);
			this.Controls.SetChildIndex(this.lookUpKunde, 0);
			this.Controls.SetChildIndex(this.edtZeit2, 0);
			this.Controls.SetChildIndex(this.edtZeit1, 0);
			this.Controls.SetChildIndex(this.lblKunde, 0);
			this.Controls.SetChildIndex(this.lblArtikel, 0);
			this.Controls.SetChildIndex(this.lblZeitraum, 0);
			this.Controls.SetChildIndex(this.lblBis, 0);
			this.Controls.SetChildIndex(this.edtSearchKunde, 0);
			this.Controls.SetChildIndex(this.edtSearchArtikel, 0);
			this.Controls.SetChildIndex(this.lblStatistikMenge, 0);
			this.Controls.SetChildIndex(this.radioGrpEA, 0);
			this.Controls.SetChildIndex(this.lblStatistikEA, 0);
			this.Controls.SetChildIndex(this.radioStatistikStichtag, 0);
			((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtZeit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpKunde.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpArtikel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMitAbrechnung.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOhneAbrechnung.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchArtikel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtSearchKunde.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLager.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinLager.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_headerPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioStatistikMenge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioStatistikAufkauf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGrpEA.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioStatistikStichtag.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

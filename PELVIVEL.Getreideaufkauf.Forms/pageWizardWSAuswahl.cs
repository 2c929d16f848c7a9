/*
 * Collects period, customer, article, settlement state and storage place for choosing deliveries.
 * It exposes them as properties that use DBNull or 0 for no filter, the form in which
 * pageWizardAbrechnungStreifen passes them to WIEGESTR.SelectRange. OnLoad fills both lists once,
 * keeping values preset through the properties, and defaults the period from dbInstance.
 * OnWizardNext requires both dates, and a customer and article wherever "<alle>" is not offered.
 * The search boxes set the neighbouring list when focus leaves them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Wizard page choosing which deliveries to work on: period, customer, article, with or
	/// without settlement and storage place. The values map onto WIEGESTR.SelectRange. Base of the
	/// statistics selection page.
	/// </summary>
	public class pageWizardWSAuswahl : WizardPageInt
	{
		public Instance dbInstance;

		protected Label lblZeitraum;
		protected Label lblBis;
		protected Label lblKunde;
		protected Label lblArtikel;
		protected DateEdit edtZeit1;
		protected DateEdit edtZeit2;
		protected LookUpEdit lookUpKunde;
		protected LookUpEdit lookUpArtikel;
		protected TextEdit edtSearchKunde;
		protected TextEdit edtSearchArtikel;
		protected CheckEdit chkMitAbrechnung;
		protected CheckEdit chkOhneAbrechnung;
		protected CheckEdit chkLager;
		protected SpinEdit spinLager;

		private bool allowSelectAllArtikel = false;
		private bool allowSelectAllKunde = true;

		public pageWizardWSAuswahl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// With true the article list offers "&lt;alle&gt;" (no article filter).
		/// </summary>
		public bool AllowSelectAllArtikel
		{
			get { return allowSelectAllArtikel; }
			set { allowSelectAllArtikel = value; }
		}

		/// <summary>
		/// With true the customer list offers "&lt;alle&gt;" (no customer filter).
		/// </summary>
		public bool AllowSelectAllKunde
		{
			get { return allowSelectAllKunde; }
			set { allowSelectAllKunde = value; }
		}

		public object KundeId
		{
			// A null editor reads as DBNull, the no-filter value.
			get { return lookUpKunde.EditValue == null ? DBNull.Value : lookUpKunde.EditValue; }
			set { lookUpKunde.EditValue = value; }
		}

		public object ArtikelId
		{
			get { return lookUpArtikel.EditValue == null ? DBNull.Value : lookUpArtikel.EditValue; }
			set { lookUpArtikel.EditValue = value; }
		}

		public object DatumVon
		{
			get { return edtZeit1.EditValue == null ? DBNull.Value : edtZeit1.EditValue; }
			set { edtZeit1.EditValue = value; }
		}

		/// <summary>
		/// The end of the day, so deliveries weighed on the last day count.
		/// </summary>
		public object DatumBis
		{
			// Moved to the last second of the chosen day, e.g. 31.07. becomes 31.07. 23:59:59; no
			// date gives DBNull.
			get { return edtZeit2.EditValue is DateTime ? (object)((DateTime)edtZeit2.EditValue).Date.AddDays(1).AddSeconds(-1) : DBNull.Value; }
			set { edtZeit2.EditValue = value; }
		}

		/// <summary>
		/// 0 = every storage place.
		/// </summary>
		public int Lager
		{
			// An unchecked box gives 0 whatever the spin shows; setting 0 unchecks it.
			get { return chkLager.Checked ? Convert.ToInt32(spinLager.EditValue) : 0; }
			set { chkLager.Checked = value != 0; spinLager.EditValue = value; }
		}

		public bool MitAbrechnung
		{
			get { return chkMitAbrechnung.Checked; }
			set { chkMitAbrechnung.Checked = value; }
		}

		public bool OhneAbrechnung
		{
			get { return chkOhneAbrechnung.Checked; }
			set { chkOhneAbrechnung.Checked = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Without a database, as in the designer, the lists and dates stay empty.
			if (DesignMode || dbInstance == null)
				return;

			// The lists are filled once; values preset before loading stay selected.
			object kunde = lookUpKunde.EditValue;
			object artikel = lookUpArtikel.EditValue;
			if (allowSelectAllKunde)
				PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(lookUpKunde, dbInstance.CreateQuery(), Database.Tables.KUNDE.LookUpStatement(kunde), "<alle>");
			else
				PELVIVEL.Base.Forms.frmBase.InitLookUpEdit(lookUpKunde, dbInstance.CreateQuery(), Database.Tables.KUNDE.LookUpStatement(kunde));
			if (allowSelectAllArtikel)
				PELVIVEL.Base.Forms.frmBase.InitLookUpEditNullable(lookUpArtikel, dbInstance.CreateQuery(), Database.Tables.ARTIKEL.LookUpStatement(artikel), "<alle>");
			else
				PELVIVEL.Base.Forms.frmBase.InitLookUpEdit(lookUpArtikel, dbInstance.CreateQuery(), Database.Tables.ARTIKEL.LookUpStatement(artikel));
			lookUpKunde.EditValue = kunde == null ? DBNull.Value : kunde;
			lookUpArtikel.EditValue = artikel == null ? DBNull.Value : artikel;

			if (edtZeit1.EditValue == null || edtZeit1.EditValue == DBNull.Value)
				edtZeit1.EditValue = dbInstance.GJahrStart;
			// The end defaults to today when CompareGJahr returns 0 for today, otherwise to
			// GJahrEnde.
			if (edtZeit2.EditValue == null || edtZeit2.EditValue == DBNull.Value)
				edtZeit2.EditValue = dbInstance.CompareGJahr(DateTime.Today) == 0 ? DateTime.Today : dbInstance.GJahrEnde;
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			Wizard.SetWizardButtons(WizardButton.Cancel | WizardButton.Next);
			return true;
		}

		protected internal override string OnWizardNext()
		{
			// Both editors must hold real DateTime values; an empty one fails.
			if (!(edtZeit1.EditValue is DateTime) || !(edtZeit2.EditValue is DateTime))
			{
				MessageBox.Show(this, "Bitte geben Sie den Zeitraum an.", "Auswahl", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return WizardForm.NoPageChange;
			}
			// A missing customer or article only blocks when its list offers no "<alle>"; by
			// default that applies to the article, since allowSelectAllArtikel starts false.
			if ((!allowSelectAllKunde && KundeId == DBNull.Value) || (!allowSelectAllArtikel && ArtikelId == DBNull.Value))
			{
				MessageBox.Show(this, "Bitte wählen Sie Kunde und Artikel aus.", "Auswahl", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return WizardForm.NoPageChange;
			}
			return base.OnWizardNext();
		}

		/// <summary>
		/// A search text typed beside a list selects the one matching entry.
		/// </summary>
		private void Search(TextEdit edt, LookUpEdit lookUp, bool kunde)
		{
			// * and ? become the LIKE wildcards % and _, and a pattern without % gets one
			// appended: "Mei" becomes "Mei%", while "M*er" becomes "M%er" and stays so.
			string muster = edt.Text.Replace("*", "%").Replace("?", "_");
			if (muster.Length == 0)
				return;
			if (!muster.Contains("%"))
				muster += "%";
			DataTable dt = kunde ? Database.Tables.KUNDE.Search(dbInstance, muster, false) : Database.Tables.ARTIKEL.Search(dbInstance, muster, false);
			// With several matches the first returned row wins; without a match the list keeps its
			// value.
			if (dt.Rows.Count >= 1)
				lookUp.EditValue = dt.Rows[0][0];
			// The search text is cleared either way, so leaving the box again does nothing.
			edt.Text = string.Empty;
		}

		/// <summary>
		/// Only "ohne Abrechnung" starts checked, and spinLager's preset 1 counts only once
		/// chkLager is checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblZeitraum = new Label();
			this.lblBis = new Label();
			this.lblKunde = new Label();
			this.lblArtikel = new Label();
			this.edtZeit1 = new DateEdit();
			this.edtZeit2 = new DateEdit();
			this.lookUpKunde = new LookUpEdit();
			this.lookUpArtikel = new LookUpEdit();
			this.edtSearchKunde = new TextEdit();
			this.edtSearchArtikel = new TextEdit();
			this.chkMitAbrechnung = new CheckEdit();
			this.chkOhneAbrechnung = new CheckEdit();
			this.chkLager = new CheckEdit();
			this.spinLager = new SpinEdit();
			this.SuspendLayout();
			this.lblZeitraum.AutoSize = true;
			this.lblZeitraum.Location = new System.Drawing.Point(11, 191);
			this.lblZeitraum.Text = "Lieferungen vom:";
			this.edtZeit1.Location = new System.Drawing.Point(119, 188);
			this.edtZeit1.Size = new System.Drawing.Size(136, 20);
			this.edtZeit1.TabIndex = 4;
			this.lblBis.AutoSize = true;
			this.lblBis.Location = new System.Drawing.Point(262, 191);
			this.lblBis.Text = "bis";
			this.edtZeit2.Location = new System.Drawing.Point(300, 188);
			this.edtZeit2.Size = new System.Drawing.Size(136, 20);
			this.edtZeit2.TabIndex = 5;
			this.lblKunde.AutoSize = true;
			this.lblKunde.Location = new System.Drawing.Point(11, 83);
			this.lblKunde.Text = "Kunde:";
			this.edtSearchKunde.Location = new System.Drawing.Point(119, 80);
			this.edtSearchKunde.Size = new System.Drawing.Size(100, 20);
			this.edtSearchKunde.TabIndex = 0;
			this.edtSearchKunde.Leave += delegate { Search(edtSearchKunde, lookUpKunde, true); };
			this.lookUpKunde.Location = new System.Drawing.Point(225, 80);
			this.lookUpKunde.Size = new System.Drawing.Size(451, 20);
			this.lookUpKunde.TabIndex = 1;
			this.lblArtikel.AutoSize = true;
			this.lblArtikel.Location = new System.Drawing.Point(11, 119);
			this.lblArtikel.Text = "Artikel:";
			this.edtSearchArtikel.Location = new System.Drawing.Point(119, 116);
			this.edtSearchArtikel.Size = new System.Drawing.Size(100, 20);
			this.edtSearchArtikel.TabIndex = 2;
			this.edtSearchArtikel.Leave += delegate { Search(edtSearchArtikel, lookUpArtikel, false); };
			this.lookUpArtikel.Location = new System.Drawing.Point(225, 116);
			this.lookUpArtikel.Size = new System.Drawing.Size(451, 20);
			this.lookUpArtikel.TabIndex = 3;
			this.chkMitAbrechnung.Location = new System.Drawing.Point(117, 222);
			this.chkMitAbrechnung.Size = new System.Drawing.Size(260, 19);
			this.chkMitAbrechnung.Properties.Caption = "Lieferungen mit Abrechnung";
			this.chkMitAbrechnung.TabIndex = 6;
			this.chkOhneAbrechnung.Location = new System.Drawing.Point(117, 246);
			this.chkOhneAbrechnung.Size = new System.Drawing.Size(260, 19);
			this.chkOhneAbrechnung.Properties.Caption = "Lieferungen ohne Abrechnung";
			this.chkOhneAbrechnung.Checked = true;
			this.chkOhneAbrechnung.TabIndex = 7;
			this.chkLager.Location = new System.Drawing.Point(117, 152);
			this.chkLager.Size = new System.Drawing.Size(100, 19);
			this.chkLager.Properties.Caption = "nur Lager:";
			this.chkLager.TabIndex = 8;
			this.spinLager.Location = new System.Drawing.Point(225, 151);
			this.spinLager.Size = new System.Drawing.Size(60, 20);
			this.spinLager.EditValue = 1;
			this.spinLager.TabIndex = 9;
			this.m_titleLabel.Text = "Auswahl der Lieferungen";
			this.m_subtitleLabel.Text = "Wählen Sie Kunde, Artikel und Zeitraum der Lieferungen.";
			this.Controls.AddRange(new Control[] { lblZeitraum, edtZeit1, lblBis, edtZeit2, lblKunde, edtSearchKunde, lookUpKunde,
				lblArtikel, edtSearchArtikel, lookUpArtikel, chkMitAbrechnung, chkOhneAbrechnung, chkLager, spinLager });
			this.Name = "pageWizardWSAuswahl";
			this.Size = new System.Drawing.Size(700, 380);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

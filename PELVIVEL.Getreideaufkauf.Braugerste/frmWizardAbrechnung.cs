/*
 * Extends the general billing wizard with a malting barley page placed between the parameter page
 * and the preview, and swaps the preview page for this namespace's own type. The page asks for two
 * sieving qualities, a feed barley article and its price. Its dbInstance is set in the wizard's
 * constructor and must be there before OnLoad fills the three look-up lists. An empty look-up
 * reads as DBNull.Value, which OnWizardNext uses to keep the wizard from moving on.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Braugerste
{
	/// <summary>
	/// Billing wizard for malting barley: the general wizard with a page for the sieving
	/// qualities and the feed barley (Ausputzgerste) article and price, and its own preview page.
	/// </summary>
	public class frmWizardAbrechnung : PELVIVEL.Getreideaufkauf.Forms.frmWizardAbrechnung
	{
		// Created before the base constructor adds the pages.
		public pageWizardAbrechnungBrau pageBrau = new pageWizardAbrechnungBrau();

		public frmWizardAbrechnung(Instance dbInstance) : base(dbInstance)
		{
			this.Text = "Abrechnung Braugerste erstellen";
			// pageBrau receives the instance only after the base constructor has run; while the
			// instance is null, its OnLoad leaves the look-ups unfilled.
			pageBrau.dbInstance = dbInstance;
		}

		protected override PELVIVEL.Getreideaufkauf.Forms.pageWizardAbrechnungVorschau CreatePageVorschau()
		{
			// Overrides the base factory so that the wizard uses the pageWizardAbrechnungVorschau
			// of this namespace.
			return new pageWizardAbrechnungVorschau();
		}

		protected override Control[] CreatePages()
		{
			// The array order sets the page sequence, so pageBrau comes after pageParam and before
			// pageVorschau.
			return new Control[] { pageAuswahl, pageStreifen, pageParam, pageBrau, pageVorschau };
		}
	}

	/// <summary>
	/// Wizard page for the malting barley settlement: first and second sieving quality, the feed
	/// barley article and its price per unit.
	/// </summary>
	public class pageWizardAbrechnungBrau : WizardPageInt
	{
		public Instance dbInstance;

		protected Label lblSiebung1;
		protected LookUpEdit lookUpSiebung1;
		protected Label lblSiebung2;
		protected LookUpEdit lookUpSiebung2;
		protected Label lblArtikel;
		protected LookUpEdit lookUpArtikel;
		protected Label lblPreis;
		protected SpinEdit edtPreis;

		public pageWizardAbrechnungBrau()
		{
			InitializeComponent();
		}

		public object Siebung1Id
		{
			// A null EditValue becomes DBNull.Value, which is what OnWizardNext compares against
			// to detect an empty choice.
			get { return lookUpSiebung1.EditValue == null ? DBNull.Value : lookUpSiebung1.EditValue; }
			set { lookUpSiebung1.EditValue = value; }
		}

		public object Siebung2Id
		{
			get { return lookUpSiebung2.EditValue == null ? DBNull.Value : lookUpSiebung2.EditValue; }
			set { lookUpSiebung2.EditValue = value; }
		}

		public object ArtikelId
		{
			get { return lookUpArtikel.EditValue == null ? DBNull.Value : lookUpArtikel.EditValue; }
			set { lookUpArtikel.EditValue = value; }
		}

		/// <summary>
		/// Price of the feed barley per unit of its article.
		/// </summary>
		public decimal Preis
		{
			// Both null and DBNull read as 0, so an emptied field gives a price of 0m.
			get { return edtPreis.EditValue == null || edtPreis.EditValue == DBNull.Value ? 0m : Convert.ToDecimal(edtPreis.EditValue); }
			set { edtPreis.EditValue = value; }
		}

		/// <summary>
		/// The feed barley article (ARTIKEL layout).
		/// </summary>
		public DataRow GetArtikelDataRow()
		{
			// Returns null when no ARTIKEL row matches the id, for example when the id is DBNull
			// or the article no longer exists.
			DataTable t = ARTIKEL.Select(dbInstance, ArtikelId);
			return t.Rows.Count > 0 ? t.Rows[0] : null;
		}

		/// <summary>
		/// The first sieving quality (QT_TAB layout: id, name, short name).
		/// </summary>
		public DataRow GetSiebung1QTDataRow()
		{
			DataTable t = QT_TAB.Select(dbInstance, Siebung1Id);
			return t.Rows.Count > 0 ? t.Rows[0] : null;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer, or without an instance, the look-ups stay empty.
			if (DesignMode || dbInstance == null)
				return;
			// This runs after base.OnLoad, so any ids set before the page loads are already in
			// EditValue when the look-up statements are built.
			PELVIVEL.Base.Forms.frmBase.InitLookUpEdit(lookUpSiebung1, dbInstance.CreateQuery(), QT_TAB.LookUpStatement(Siebung1Id));
			PELVIVEL.Base.Forms.frmBase.InitLookUpEdit(lookUpSiebung2, dbInstance.CreateQuery(), QT_TAB.LookUpStatement(Siebung2Id));
			PELVIVEL.Base.Forms.frmBase.InitLookUpEdit(lookUpArtikel, dbInstance.CreateQuery(), ARTIKEL.LookUpStatement(ArtikelId));
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			// Back, Next and Cancel are enabled on this page; Finish stays off because the preview
			// page follows.
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next | WizardButton.Cancel);
			return true;
		}

		protected internal override string OnWizardNext()
		{
			// The second sieving may stay empty. The first sieving and an article that still
			// exists in ARTIKEL are required, otherwise the wizard stays on this page.
			if (Siebung1Id == DBNull.Value || ArtikelId == DBNull.Value || GetArtikelDataRow() == null)
			{
				MessageBox.Show(this, "Bitte wählen Sie die Siebung und den Artikel für die Ausputzgerste.", "Braugerste", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return WizardForm.NoPageChange;
			}
			return base.OnWizardNext();
		}

		private void InitializeComponent()
		{
			this.lblSiebung1 = new Label();
			this.lookUpSiebung1 = new LookUpEdit();
			this.lblSiebung2 = new Label();
			this.lookUpSiebung2 = new LookUpEdit();
			this.lblArtikel = new Label();
			this.lookUpArtikel = new LookUpEdit();
			this.lblPreis = new Label();
			this.edtPreis = new SpinEdit();
			this.SuspendLayout();
			this.lblSiebung1.Location = new System.Drawing.Point(11, 83);
			this.lblSiebung1.Size = new System.Drawing.Size(150, 16);
			this.lblSiebung1.Text = "Qualität 1. Siebung:";
			this.lookUpSiebung1.Location = new System.Drawing.Point(170, 80);
			this.lookUpSiebung1.Size = new System.Drawing.Size(300, 20);
			this.lblSiebung2.Location = new System.Drawing.Point(11, 113);
			this.lblSiebung2.Size = new System.Drawing.Size(150, 16);
			this.lblSiebung2.Text = "Qualität 2. Siebung:";
			this.lookUpSiebung2.Location = new System.Drawing.Point(170, 110);
			this.lookUpSiebung2.Size = new System.Drawing.Size(300, 20);
			this.lblArtikel.Location = new System.Drawing.Point(11, 153);
			this.lblArtikel.Size = new System.Drawing.Size(150, 16);
			this.lblArtikel.Text = "Artikel Ausputzgerste:";
			this.lookUpArtikel.Location = new System.Drawing.Point(170, 150);
			this.lookUpArtikel.Size = new System.Drawing.Size(300, 20);
			this.lblPreis.Location = new System.Drawing.Point(11, 183);
			this.lblPreis.Size = new System.Drawing.Size(150, 16);
			this.lblPreis.Text = "Preis Ausputzgerste:";
			this.edtPreis.Location = new System.Drawing.Point(170, 180);
			this.edtPreis.Size = new System.Drawing.Size(100, 20);
			this.edtPreis.EditValue = 0m;
			this.m_titleLabel.Text = "Braugerste";
			this.m_subtitleLabel.Text = "Wählen Sie die Siebungen und den Preis der Ausputzgerste.";
			this.Controls.AddRange(new Control[] { lblSiebung1, lookUpSiebung1, lblSiebung2, lookUpSiebung2, lblArtikel, lookUpArtikel, lblPreis, edtPreis });
			this.Name = "pageWizardAbrechnungBrau";
			this.Size = new System.Drawing.Size(700, 380);
			this.ResumeLayout(false);
		}
	}
}

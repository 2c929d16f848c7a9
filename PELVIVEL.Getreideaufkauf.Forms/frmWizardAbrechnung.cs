using System;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Billing wizard: choose customer, article and period, tick the deliveries, choose the price
	/// components, preview and save the settlement (MAP_RECH, MAP_ABRECH, MAP_ABRECH_POS, MAP_BUCH).
	/// </summary>
	public class frmWizardAbrechnung : WizardForm
	{
		private Instance dbInstance;
		private bool proforma = false;
		private decimal eingangAusgang = 1;

		public pageWizardWSAuswahl pageAuswahl = new pageWizardWSAuswahl();
		public pageWizardAbrechnungStreifen pageStreifen = new pageWizardAbrechnungStreifen();
		public pageWizardAbrechnungParam pageParam = new pageWizardAbrechnungParam();
		public pageWizardAbrechnungVorschau pageVorschau;

		public frmWizardAbrechnung(Instance dbInstance)
		{
			this.dbInstance = dbInstance;
			this.Text = "Abrechnung erstellen";
			this.ClientSize = new System.Drawing.Size(700, 430);
			pageAuswahl.dbInstance = dbInstance;
			pageStreifen.dbInstance = dbInstance;
			pageParam.dbInstance = dbInstance;
			// A derived wizard supplies its own preview page and may add pages before it.
			pageVorschau = CreatePageVorschau();
			this.Controls.AddRange(CreatePages());
		}

		protected virtual pageWizardAbrechnungVorschau CreatePageVorschau()
		{
			return new pageWizardAbrechnungVorschau();
		}

		protected virtual Control[] CreatePages()
		{
			return new Control[] { pageAuswahl, pageStreifen, pageParam, pageVorschau };
		}

		public Instance DbInstance
		{
			get { return dbInstance; }
		}

		/// <summary>
		/// A proforma settlement gets no invoice number, no bookings and locks no delivery.
		/// </summary>
		public bool Proforma
		{
			get { return proforma; }
			set { proforma = value; }
		}

		/// <summary>
		/// 1 = deliveries in (purchase), -1 = deliveries out (sale).
		/// </summary>
		public decimal EingangAusgang
		{
			get { return eingangAusgang; }
			set { eingangAusgang = value; pageStreifen.AllowAddEingang = value >= 0; }
		}

		public bool DeleteAfterPrint
		{
			get { return pageVorschau.DeleteAfterPrint; }
		}

		public bool EndAbrechnung
		{
			get { return pageVorschau.EndAbrechnung; }
		}
	}
}

/*
 * Billing wizard page that exposes the chosen price components as read-only properties. Each time
 * the page is shown, OnSetActive rebuilds the quality and surcharge lists from the deliveries
 * checked on the wizard's pageStreifen and ticks every entry, so earlier unticking is reset. QT
 * and ZAP look up an id in those lists. The page expects to be hosted by frmWizardAbrechnung.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Tools.Wizard;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Wizard page choosing the price components to bill: hectolitre weight, the qualities and
	/// surcharges found on the checked deliveries, drying, aspiration, and a threshing charge per
	/// invoice.
	/// </summary>
	public class pageWizardAbrechnungParam : WizardPageInt
	{
		public Instance dbInstance;

		protected CheckEdit chkHLG;
		protected CheckEdit chkTrocknung;
		protected CheckEdit chkAspiration;
		protected Label lblQT;
		protected CheckedListBoxControl lstQT;
		protected Label lblZAP;
		protected CheckedListBoxControl lstZAP;
		protected GroupControl grpDrusch;
		protected Label lblDruschText;
		protected TextEdit edtDruschText;
		protected Label lblDruschMenge;
		protected SpinEdit edtDruschMenge;
		protected Label lblDruschPreis;
		protected SpinEdit edtDruschPreis;
		protected CheckEdit chkDruschBrutto;

		public pageWizardAbrechnungParam()
		{
			InitializeComponent();
		}

		public bool HLG
		{
			get { return chkHLG.Checked; }
		}

		public bool Trocknung
		{
			get { return chkTrocknung.Checked; }
		}

		public bool Aspiration
		{
			get { return chkAspiration.Checked; }
		}

		/// <summary>
		/// True when the quality is ticked for billing.
		/// </summary>
		public bool QT(object qtId)
		{
			// An id that is not in the list counts as not ticked.
			return IsChecked(lstQT, qtId);
		}

		public int QTCount
		{
			get { return lstQT.CheckedIndices.Count; }
		}

		/// <summary>
		/// True when the surcharge/deduction is ticked for billing.
		/// </summary>
		public bool ZAP(object zapId)
		{
			return IsChecked(lstZAP, zapId);
		}

		private static bool IsChecked(CheckedListBoxControl lst, object id)
		{
			// Uses the first item whose value Equals the id, so the id must have the same boxed
			// type as the list value.
			for (int i = 0; i < lst.ItemCount; i++)
				if (lst.GetItemValue(i).Equals(id))
					return lst.CheckedIndices.Contains(i);
			return false;
		}

		/// <summary>
		/// Threshing charge per invoice: area times price, rounded to cents; 0 = none.
		/// </summary>
		public decimal DruschBetrag
		{
			// Empty fields count as 0. Example: 12.5 ha × 45.333 = 566.6625, which rounds to
			// 566.66.
			get { return decimal.Round(Value(edtDruschMenge) * DruschPreis, 2, MidpointRounding.AwayFromZero); }
		}

		public decimal DruschPreis
		{
			get { return Value(edtDruschPreis); }
		}

		public string DruschPosText
		{
			get { return edtDruschText.Text; }
		}

		/// <summary>
		/// True when price and charge are entered with tax included.
		/// </summary>
		public bool DruschBrutto
		{
			get { return chkDruschBrutto.Checked; }
		}

		private static decimal Value(SpinEdit edt)
		{
			// An empty SpinEdit counts as 0.
			return edt.EditValue == null || edt.EditValue == DBNull.Value ? 0m : Convert.ToDecimal(edt.EditValue);
		}

		protected internal override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			// The lists hold the qualities and surcharges of the checked deliveries, all ticked.
			frmWizardAbrechnung wiz = Wizard as frmWizardAbrechnung;
			DataTable qt = new DataTable();
			qt.Columns.Add("ID", typeof(object));
			qt.Columns.Add("NAME", typeof(string));
			// Clone copies only the columns, giving zap the same ID/NAME layout.
			DataTable zap = qt.Clone();
			// Walks the delivery rows until GetStreifenDataRow returns null.
			for (int i = 0; wiz.pageStreifen.GetStreifenDataRow(i) != null; i++)
			{
				DataRow ws = wiz.pageStreifen.GetStreifenDataRow(i);
				// Only checked deliveries contribute their qualities and surcharges.
				if (!wiz.pageStreifen.GetStreifenChecked(ws[(int)WIEGESTR.Columns.WS_ID]))
					continue;
				foreach (DataRow r in WIEGESTR_QT.Select(dbInstance, ws[(int)WIEGESTR.Columns.WS_ID]).Rows)
					AddDistinct(qt, r[(int)WIEGESTR_QT.Columns.QT_ID], r[(int)WIEGESTR_QT.Columns.QT_NAME]);
				foreach (DataRow r in WIEGESTR_ZAP.Select(dbInstance, ws[(int)WIEGESTR.Columns.WS_ID]).Rows)
					AddDistinct(zap, r[(int)WIEGESTR_ZAP.Columns.ZAP_ID], r[(int)WIEGESTR_ZAP.Columns.ZAP_NAME]);
			}
			Fill(lstQT, qt);
			Fill(lstZAP, zap);
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next | WizardButton.Cancel);
			return true;
		}

		private static void AddDistinct(DataTable t, object id, object name)
		{
			// A linear check that keeps each id only once, even when several deliveries share it.
			foreach (DataRow r in t.Rows)
				if (r[0].Equals(id))
					return;
			t.Rows.Add(id, Convert.ToString(name));
		}

		private static void Fill(CheckedListBoxControl lst, DataTable t)
		{
			lst.ValueMember = "ID";
			lst.DisplayMember = "NAME";
			lst.DataSource = t;
			// Ticks every item after binding, so all components are billed by default.
			for (int i = 0; i < lst.ItemCount; i++)
				lst.SetItemChecked(i, true);
		}

		private void InitializeComponent()
		{
			this.chkHLG = new CheckEdit();
			this.chkTrocknung = new CheckEdit();
			this.chkAspiration = new CheckEdit();
			this.lblQT = new Label();
			this.lstQT = new CheckedListBoxControl();
			this.lblZAP = new Label();
			this.lstZAP = new CheckedListBoxControl();
			this.grpDrusch = new GroupControl();
			this.lblDruschText = new Label();
			this.edtDruschText = new TextEdit();
			this.lblDruschMenge = new Label();
			this.edtDruschMenge = new SpinEdit();
			this.lblDruschPreis = new Label();
			this.edtDruschPreis = new SpinEdit();
			this.chkDruschBrutto = new CheckEdit();
			this.SuspendLayout();
			this.chkHLG.Location = new System.Drawing.Point(11, 70);
			this.chkHLG.Size = new System.Drawing.Size(200, 19);
			this.chkHLG.Properties.Caption = "Zu-/Abschlag Hektolitergewicht";
			this.chkHLG.Checked = true;
			this.chkTrocknung.Location = new System.Drawing.Point(230, 70);
			this.chkTrocknung.Size = new System.Drawing.Size(200, 19);
			this.chkTrocknung.Properties.Caption = "Trocknungskosten";
			this.chkTrocknung.Checked = true;
			this.chkAspiration.Location = new System.Drawing.Point(450, 70);
			this.chkAspiration.Size = new System.Drawing.Size(200, 19);
			this.chkAspiration.Properties.Caption = "Aspiration";
			this.chkAspiration.Checked = true;
			this.lblQT.Location = new System.Drawing.Point(11, 98);
			this.lblQT.Size = new System.Drawing.Size(330, 16);
			this.lblQT.Text = "Qualitäten:";
			this.lstQT.Location = new System.Drawing.Point(11, 116);
			this.lstQT.Size = new System.Drawing.Size(330, 120);
			this.lstQT.CheckOnClick = true;
			this.lblZAP.Location = new System.Drawing.Point(352, 98);
			this.lblZAP.Size = new System.Drawing.Size(330, 16);
			this.lblZAP.Text = "Zu-/Abschläge:";
			this.lstZAP.Location = new System.Drawing.Point(352, 116);
			this.lstZAP.Size = new System.Drawing.Size(330, 120);
			this.lstZAP.CheckOnClick = true;
			this.grpDrusch.Text = "Druschkosten je Rechnung";
			this.grpDrusch.Location = new System.Drawing.Point(11, 244);
			this.grpDrusch.Size = new System.Drawing.Size(671, 84);
			this.lblDruschText.Location = new System.Drawing.Point(10, 24);
			this.lblDruschText.Size = new System.Drawing.Size(80, 16);
			this.lblDruschText.Text = "Text:";
			this.edtDruschText.Location = new System.Drawing.Point(96, 22);
			this.edtDruschText.Size = new System.Drawing.Size(250, 20);
			this.edtDruschText.Text = "Druschkosten";
			this.lblDruschMenge.Location = new System.Drawing.Point(10, 52);
			this.lblDruschMenge.Size = new System.Drawing.Size(80, 16);
			this.lblDruschMenge.Text = "Fläche (ha):";
			this.edtDruschMenge.Location = new System.Drawing.Point(96, 50);
			this.edtDruschMenge.Size = new System.Drawing.Size(90, 20);
			this.edtDruschMenge.EditValue = 0m;
			this.lblDruschPreis.Location = new System.Drawing.Point(200, 52);
			this.lblDruschPreis.Size = new System.Drawing.Size(70, 16);
			this.lblDruschPreis.Text = "Preis je ha:";
			this.edtDruschPreis.Location = new System.Drawing.Point(276, 50);
			this.edtDruschPreis.Size = new System.Drawing.Size(90, 20);
			this.edtDruschPreis.EditValue = 0m;
			this.chkDruschBrutto.Location = new System.Drawing.Point(380, 51);
			this.chkDruschBrutto.Size = new System.Drawing.Size(200, 19);
			this.chkDruschBrutto.Properties.Caption = "Preis inkl. USt.";
			this.grpDrusch.Controls.AddRange(new Control[] { lblDruschText, edtDruschText, lblDruschMenge, edtDruschMenge, lblDruschPreis, edtDruschPreis, chkDruschBrutto });
			this.m_titleLabel.Text = "Abrechnungsparameter";
			this.m_subtitleLabel.Text = "Wählen Sie, welche Zu- und Abschläge abgerechnet werden.";
			this.Controls.AddRange(new Control[] { chkHLG, chkTrocknung, chkAspiration, lblQT, lstQT, lblZAP, lstZAP, grpDrusch });
			this.Name = "pageWizardAbrechnungParam";
			this.Size = new System.Drawing.Size(700, 380);
			this.ResumeLayout(false);
		}
	}
}

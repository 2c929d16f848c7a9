using System;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Statistik
{
    public class frmStatistikQT : PELVIVEL.Base.Forms.frmBaseXGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.lblStatistikInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).BeginInit();
            this.panelNewEditDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).BeginInit();
            this.grpFunktionen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // btnNew
            // 
            toolTipTitleItem1.Text = "Neue Statistik";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Erstellt eine neue Statistik mit geänderten Vorgaben.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnNew.SuperTip = superToolTip1;
            // 
            // btnEdit
            // 
            this.btnEdit.Visible = false;
            // 
            // btnDel
            // 
            this.btnDel.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 2;
            // 
            // edtSearch
            // 
            this.edtSearch.TabIndex = 1;
            // 
            // panelSearch
            // 
            this.panelSearch.TabIndex = 0;
            this.panelSearch.Visible = false;
            // 
            // panelNewEditDel
            // 
            this.panelNewEditDel.TabIndex = 1;
            // 
            // panelGrid
            // 
            this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelGrid.Location = new System.Drawing.Point(12, 57);
            this.panelGrid.Size = new System.Drawing.Size(306, 221);
            this.panelGrid.TabIndex = 5;
            // 
            // grpFunktionen
            // 
            this.grpFunktionen.TabIndex = 3;
            // 
            // btnFnCopy
            // 
            this.btnFnCopy.Visible = false;
            // 
            // chartControl
            // 
            this.chartControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            simpleDiagram3D1.RuntimeRotation = true;
            simpleDiagram3D1.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            this.chartControl.Diagram = simpleDiagram3D1;
            this.chartControl.Location = new System.Drawing.Point(324, 57);
            this.chartControl.Name = "chartControl";
            series1.Name = "Series 1";
            series1.View = pie3DSeriesView1;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pieSeriesView1.RuntimeExploding = false;
            this.chartControl.SeriesTemplate.View = pieSeriesView1;
            this.chartControl.Size = new System.Drawing.Size(328, 220);
            this.chartControl.TabIndex = 0;
            // 
            // lblStatistikInfo
            // 
            this.lblStatistikInfo.Location = new System.Drawing.Point(12, 38);
            this.lblStatistikInfo.Name = "lblStatistikInfo";
            this.lblStatistikInfo.Size = new System.Drawing.Size(351, 13);
            this.lblStatistikInfo.TabIndex = 4;
            this.lblStatistikInfo.Text = "Erzeugen Sie eine Statistik indem Sie die Schaltfläche <Neu> betätigen...";
            // 
            // frmStatistikQT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 281);
            this.Controls.Add(this.lblStatistikInfo);
            this.Controls.Add(this.chartControl);
            this.Name = "frmStatistikQT";
            this.Text = "Qualitäts-Statistik";
            this.Controls.SetChildIndex(this.chartControl, 0);
            this.Controls.SetChildIndex(this.lblStatistikInfo, 0);
            this.Controls.SetChildIndex(this.panelSearch, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.panelGrid, 0);
            this.Controls.SetChildIndex(this.panelNewEditDel, 0);
            this.Controls.SetChildIndex(this.grpFunktionen, 0);
            ((System.ComponentModel.ISupportInitialize)(this.edtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNewEditDel)).EndInit();
            this.panelNewEditDel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFunktionen)).EndInit();
            this.grpFunktionen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.XtraEditors.LabelControl lblStatistikInfo;

        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;
        private frmWizardStatistik frmWizard;

        private bool firstTimeActivated = true;

        public frmStatistikQT(PELVIVEL.Getreideaufkauf.Database.Instance dbInstance)
        {
            this.dbInstance = dbInstance;
            this.frmWizard = new PELVIVEL.Getreideaufkauf.Statistik.frmWizardStatistik(this.dbInstance, StatistikTyp.Qualität);
            this.InitializeComponent();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (firstTimeActivated)
            {
                firstTimeActivated = false;
                System.Windows.Forms.Application.DoEvents();
                this.btnNew.PerformClick();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Liste füllen
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add(new System.Data.DataColumn("NAME", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("WERT", typeof(decimal)));
            dt.Columns.Add(new System.Data.DataColumn("PROZENT", typeof(decimal)));
            dt.Columns.Add(new System.Data.DataColumn("WERT_ABS", typeof(decimal)));

            this.gridData.DataSource = dt;

            this.gridViewList.PopulateColumns();
            this.gridViewList.Columns[0].Caption = "Bereich";
            this.gridViewList.Columns[1].Caption = "Menge [kg]";
            this.gridViewList.Columns[1].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridViewList.Columns[1].DisplayFormat.FormatString = "{0:#,#0}";
            this.gridViewList.Columns[2].Caption = "[%]";
            this.gridViewList.Columns[3].Visible = false;

            base.OnLoad(e);

            // Summen erst anzeigen lassen, wenn Liste geladen
            this.gridViewList.Columns[1].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.gridViewList.OptionsView.ShowFooter = true;
        }

        protected override void New()
        {
            if (this.frmWizard.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.LoadGrid(this.frmWizard.ArtikelId, this.frmWizard.KundeId, (DateTime)this.frmWizard.DatumVon, (DateTime)this.frmWizard.DatumBis,
                    this.frmWizard.Stichtag, this.frmWizard.FallEA, this.frmWizard.Lager, this.frmWizard.Menge, this.frmWizard.QtId,
                    this.frmWizard.Interval);
                this.PopulatePie();
            }
        }

        protected override void OnPrint(bool preview, PELVIVEL.Base.Forms.XGridPrintRowsEventArgs e)
        {
            // Pie-Chart als Bild aufbewahren
            byte[] bb = null;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                this.chartControl.ExportToImage(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                bb = ms.GetBuffer();
            }


            PELVIVEL.Getreideaufkauf.Reports.rptStatistik r = new PELVIVEL.Getreideaufkauf.Reports.rptStatistik(this.dbInstance, lblStatistikInfo.Text,
                this.gridData.DataSource, bb, gridViewList.Columns[1].Caption, gridViewList.Columns[2].Caption);

            if (preview)
            {
                PELVIVEL.Base.Reporting.frmPreview.Preview(this.MdiParent, r);
            }
            else
            {
                PELVIVEL.Base.Reporting.frmPreview.PrintDialog(r);
            }

            base.OnPrint(preview, e);
        }

        protected decimal InitLoadGrid(object art, object kunde, DateTime von, DateTime bis, StatistikStichtag stichtag, int ea, int lager, 
            StatistikMenge statistik)
        {
            // Markierungen aufheben
            this.UnselectAllRows();

            // Alle Zeilen löschen
            while (this.gridViewList.DataRowCount > 0)
            {
                this.gridViewList.DeleteRow(0);
            }

            // Gesamtmenge ermitteln, die den Statistikkriterien entsprechen (100%)
            string strGewicht = string.Empty;
            if (statistik == StatistikMenge.Brutto)
            {
                strGewicht = "NVL(WS_GW_BRUTTO,0)";
            }
            if (statistik == StatistikMenge.Netto)
            {
                strGewicht = "NVL(WS_GW_NETTO,0)";
            }
            if (statistik == StatistikMenge.Netto2)
            {
                strGewicht = "NVL(WS_GW_NETTO,0) - NVL(WS_GW_RETOUR,0)";
            }

            PELVIVEL.Tools.SQL.ISQLQuery query = this.dbInstance.CreateQuery();
            string strSql = "SELECT SUM(" + strGewicht + ") AS GEWICHT FROM MAP_WIEGESTR";
            if (stichtag == StatistikStichtag.Abrechnung)
            {
                strSql += " INNER JOIN MAP_ABRECH ON MAP_WIEGESTR.WS_ID = MAP_ABRECH.WS_ID " +
                    " INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
                    " WHERE MAP_RECH.RG_DATUM >= :VON AND MAP_RECH.RG_DATUM <= :BIS AND MAP_RECH.RG_STORNO_DT IS NULL " +
                    " AND NOT MAP_RECH.RG_NR IS NULL " +
                    " AND NOT EXISTS (SELECT PREV_ABRECH.ABR_ID FROM MAP_ABRECH AS PREV_ABRECH INNER JOIN MAP_RECH AS PREV_RECH ON PREV_ABRECH.RG_ID = PREV_RECH.RG_ID WHERE NOT PREV_RECH.RG_NR IS NULL AND PREV_RECH.RG_STORNO_DT IS NULL AND MAP_ABRECH.WS_ID = PREV_ABRECH.WS_ID AND PREV_ABRECH.ABR_ID < MAP_ABRECH.ABR_ID) ";
            }
            else
            {
                strSql += " WHERE MAP_WIEGESTR.WS_DATUM >= :VON AND MAP_WIEGESTR.WS_DATUM <= :BIS ";
            }

            query.SetParam("VON", von);
            query.SetParam("BIS", bis);

            if (statistik == StatistikMenge.Brutto)
            {
                strSql += " AND MAP_WIEGESTR.WS_ID > 0 ";
            }

            if (ea != 0)
            {
                strSql += " AND MAP_WIEGESTR.WS_EA = :EA ";
                query.SetParam("EA", ea);
            }

            if (art != null && art != DBNull.Value)
            {
                strSql += " AND MAP_WIEGESTR.ART_ID = :ART_ID ";
                query.SetParam("ART_ID", (object)art);
            }

            if (kunde != null && kunde != DBNull.Value)
            {
                strSql += " AND MAP_WIEGESTR.KD_ID = :KD_ID ";
                query.SetParam("KD_ID", (object)kunde);
            }

            if (lager > 0)
            {
                strSql += " AND MAP_WIEGESTR.WS_LAGER = :LAGER ";
                query.SetParam("LAGER", lager);
            }

            object tmp = query.ExecuteScalar(strSql, false, false);
            if (tmp == null || tmp == DBNull.Value)
            {
                tmp = 0.0;
            }

            return System.Convert.ToDecimal(tmp);
        }

        protected void LoadGrid(object art, object kunde, DateTime von, DateTime bis, StatistikStichtag stichtag, int ea, int lager, 
            StatistikMenge statistik, object qt, decimal[] interval)
        {
            PELVIVEL.Tools.SQL.ISQLQuery query = this.dbInstance.CreateQuery();

            // initialisieren
            decimal dclGesamt = InitLoadGrid(art, kunde, von, bis, stichtag, ea, lager, statistik);
            decimal dclRestmenge = dclGesamt;

            lblStatistikInfo.Text = string.Empty;

            string strQtTable = string.Empty;
            string strQtWert = string.Empty;

            switch (System.Convert.ToInt32(qt))
            {
                case -1: // Feuchtigkeit
                    lblStatistikInfo.Text += "Verteilung Feuchtigkeitswerte";
                    strQtWert = "WS_FT_WERT";
                    break;
                case -2: // Besatz
                    lblStatistikInfo.Text += "Verteilung Besatzwerte";
                    strQtWert = "WS_AS_WERT";
                    break;
                case -3: // Hektolitergewicht
                    lblStatistikInfo.Text += "Verteilung Hektolitergewicht";
                    strQtWert = "WS_HL_WERT";
                    break;
                default: // Qualität
                    strQtTable = "INNER JOIN MAP_WIEGESTR_QT ON MAP_WIEGESTR.WS_ID = MAP_WIEGESTR_QT.WS_ID ";
                    strQtWert = "WS_QT_WERT";

                    lblStatistikInfo.Text += "Verteilung Qualitätswert '";

                    DataTable tbl = PELVIVEL.Getreideaufkauf.Database.Tables.QT_TAB.Select(this.dbInstance, qt);
                    if (tbl.Rows.Count == 1)
                    {
                        lblStatistikInfo.Text += tbl.Rows[0][1].ToString();
                    }

                    lblStatistikInfo.Text += "'";
                    break;
            }

            lblStatistikInfo.Text += " auf ";
            switch (ea)
            {
                case 1:
                    lblStatistikInfo.Text += "Angelieferte ";
                    break;
                case -1:
                    lblStatistikInfo.Text += "Ausgelieferte ";
                    break;
                default:
                    break;
            }

            string strGewicht = string.Empty;
            if (statistik == StatistikMenge.Brutto)
            {
                lblStatistikInfo.Text += "Brutto";
                strGewicht = "NVL(WS_GW_BRUTTO,0)";
            }
            if (statistik == StatistikMenge.Netto)
            {
                lblStatistikInfo.Text += "Netto";
                strGewicht = "NVL(WS_GW_NETTO,0)";
            }
            if (statistik == StatistikMenge.Netto2)
            {
                lblStatistikInfo.Text += "Abrechnungs";
                strGewicht = "NVL(WS_GW_NETTO,0) - NVL(WS_GW_RETOUR,0)";
            }
            lblStatistikInfo.Text += "mengen";

            lblStatistikInfo.Text += " für Artikel: ";
            if (art != null && art != DBNull.Value)
            {
                DataTable tbl = PELVIVEL.Getreideaufkauf.Database.Tables.ARTIKEL.Select(this.dbInstance, art);
                if (tbl.Rows.Count == 1)
                {
                    lblStatistikInfo.Text += tbl.Rows[0][1].ToString();
                    if (tbl.Rows[0][2] != DBNull.Value)
                    {
                        lblStatistikInfo.Text += " - " + tbl.Rows[0][2].ToString();
                    }
                }
                else
                {
                    lblStatistikInfo.Text += "<Fehler>";
                }
            }
            else
            {
                lblStatistikInfo.Text += "<alle>";
            }

            lblStatistikInfo.Text += ", Kunde: ";
            if (kunde != null && kunde != DBNull.Value)
            {
                DataTable tbl = PELVIVEL.Getreideaufkauf.Database.Tables.KUNDE.Select(this.dbInstance, kunde);
                if (tbl.Rows.Count == 1)
                {
                    lblStatistikInfo.Text += tbl.Rows[0][1].ToString();
                    if (tbl.Rows[0][2] != DBNull.Value)
                    {
                        lblStatistikInfo.Text += " - " + tbl.Rows[0][2].ToString();
                    }
                }
                else
                {
                    lblStatistikInfo.Text += "<Fehler>";
                }
            }
            else
            {
                lblStatistikInfo.Text += "<alle>";
            }

            lblStatistikInfo.Text += string.Format(", {0}: {1:d} - {2:d}", stichtag == StatistikStichtag.Abrechnung ?
                "Abrechnungszeitraum" : "Lieferzeitraum", von, bis); 

            lblStatistikInfo.Text += ", Lager: ";
            if (lager > 0)
            {
                lblStatistikInfo.Text += lager.ToString();
            }
            else
            {
                lblStatistikInfo.Text += "<alle>";
            }

            if (dclGesamt <= 0)
            {
                return;
            }

            // LaufeIntervalle
            for (int i = 0; i <= interval.Length && interval.Length > 0; i++)
            {
                string strSql = "SELECT SUM(" + strGewicht + ") AS GEWICHT FROM MAP_WIEGESTR ";
                strSql += strQtTable;
                if (stichtag == StatistikStichtag.Abrechnung)
                {
                    strSql += " INNER JOIN MAP_ABRECH ON MAP_WIEGESTR.WS_ID = MAP_ABRECH.WS_ID " +
                        " INNER JOIN MAP_RECH ON MAP_ABRECH.RG_ID = MAP_RECH.RG_ID " +
                        " WHERE MAP_RECH.RG_DATUM >= :VON AND MAP_RECH.RG_DATUM <= :BIS AND MAP_RECH.RG_STORNO_DT IS NULL " +
                        " AND NOT MAP_RECH.RG_NR IS NULL " +
                        " AND NOT EXISTS (SELECT PREV_ABRECH.ABR_ID FROM MAP_ABRECH AS PREV_ABRECH INNER JOIN MAP_RECH AS PREV_RECH ON PREV_ABRECH.RG_ID = PREV_RECH.RG_ID WHERE NOT PREV_RECH.RG_NR IS NULL AND PREV_RECH.RG_STORNO_DT IS NULL AND MAP_ABRECH.WS_ID = PREV_ABRECH.WS_ID AND PREV_ABRECH.ABR_ID < MAP_ABRECH.ABR_ID) ";
                }
                else
                {
                    strSql += " WHERE MAP_WIEGESTR.WS_DATUM >= :VON AND MAP_WIEGESTR.WS_DATUM <= :BIS ";
                }

                query.SetParam("VON", von);
                query.SetParam("BIS", bis);

                if (statistik == StatistikMenge.Brutto)
                {
                    strSql += " AND MAP_WIEGESTR.WS_ID > 0 ";
                }

                if (ea != 0)
                {
                    strSql += " AND MAP_WIEGESTR.WS_EA = :EA ";
                    query.SetParam("EA", ea);
                }

                if (art != null && art != DBNull.Value)
                {
                    strSql += " AND MAP_WIEGESTR.ART_ID = :ART_ID ";
                    query.SetParam("ART_ID", (object)art);
                }

                if (kunde != null && kunde != DBNull.Value)
                {
                    strSql += " AND MAP_WIEGESTR.KD_ID = :KD_ID ";
                    query.SetParam("KD_ID", (object)kunde);
                }

                if (lager > 0)
                {
                    strSql += " AND MAP_WIEGESTR.WS_LAGER = :LAGER ";
                    query.SetParam("LAGER", lager);
                }

                if (System.Convert.ToDecimal(qt) >= 0)
                {
                    query.SetParam("QT_ID", (object)qt);
                    strSql += " AND WS_QT_ID = :QT_ID ";
                }

                this.gridViewList.AddNewRow();
                System.Data.DataRow r = this.gridViewList.GetDataRow(this.gridViewList.FocusedRowHandle);

                // Intervall eingrenzen
                if (i == 0)
                {
                    query.SetParam("WERT_VON", interval.GetValue(0));
                    strSql += " AND " + strQtWert + " < :WERT_VON ";
                    r["NAME"] = string.Format("       ... {0:#0.00}", System.Convert.ToDecimal(interval.GetValue(0)) - 0.01m); // 2 Stellen
                }
                else if (i == interval.Length)
                {
                    query.SetParam("WERT_BIS", interval.GetValue(interval.Length - 1));
                    strSql += " AND " + strQtWert + " >= :WERT_BIS ";
                    r["NAME"] = string.Format("{0:#0.00} ...", interval.GetValue(interval.Length - 1)); // 2 Stellen
                }
                else
                {
                    query.SetParam("WERT_VON", interval.GetValue(i - 1));
                    query.SetParam("WERT_BIS", interval.GetValue(i));
                    strSql += " AND " + strQtWert + " >= :WERT_VON AND " + strQtWert + " < :WERT_BIS ";
                    r["NAME"] = string.Format("{0:#0.00} ... {1:#0.00}", interval.GetValue(i - 1), System.Convert.ToDecimal(interval.GetValue(i)) - 0.01m); // 2 Stellen
                }

                // Gewichte holen
                object gewicht = query.ExecuteScalar(strSql, false, false);
                if (gewicht == null || gewicht == DBNull.Value)
                {
                    gewicht = 0.0;
                }

                r["WERT"] = ea < 0 ? -System.Convert.ToDecimal(gewicht) : System.Convert.ToDecimal(gewicht);
                r["PROZENT"] = dclGesamt > 0 ? 
                    System.Math.Round(System.Convert.ToDecimal(gewicht) * 100 / dclGesamt, 2, MidpointRounding.AwayFromZero) : 100;
                r["WERT_ABS"] = gewicht;

                // markieren
                this.gridViewList.SelectRow(this.gridViewList.FocusedRowHandle);

                this.gridViewList.UpdateCurrentRow();

                dclRestmenge -= System.Convert.ToDecimal(gewicht);
            }

            // Restmenge
            if (dclRestmenge > 0)
            {
                this.gridViewList.AddNewRow();
                System.Data.DataRow r = this.gridViewList.GetDataRow(this.gridViewList.FocusedRowHandle);

                r["NAME"] = "ohne Angabe";
                r["WERT"] = ea < 0 ? -dclRestmenge : dclRestmenge;
                r["PROZENT"] = dclGesamt > 0 ? System.Math.Round(dclRestmenge * 100 / dclGesamt, 2, MidpointRounding.AwayFromZero) : 100;
                r["WERT_ABS"] = dclRestmenge;

                // markieren
                this.gridViewList.SelectRow(this.gridViewList.FocusedRowHandle);

                this.gridViewList.UpdateCurrentRow();
            }
        }

        protected void PopulatePie()
        {
            // erst die vorhandenen Series löschen
            while (this.chartControl.Series.Count > 0)
            {
                this.chartControl.Series.RemoveAt(0);
            }

            DevExpress.XtraCharts.Series sr = new DevExpress.XtraCharts.Series("Series1", DevExpress.XtraCharts.ViewType.Pie3D);
            this.chartControl.Series.Add(sr);
            sr.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            sr.ArgumentDataMember = "NAME";
            sr.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            sr.DataSource = this.gridData.DataSource;
            sr.ValueDataMembers.AddRange(new string[] { "WERT_ABS" });

            ((DevExpress.XtraCharts.PieSeriesLabel)sr.Label).Position = DevExpress.XtraCharts.PieSeriesLabelPosition.TwoColumns;
            ((DevExpress.XtraCharts.PiePointOptions)sr.PointOptions).PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            ((DevExpress.XtraCharts.PiePointOptions)sr.PointOptions).PercentOptions.ValueAsPercent = false;
            sr.ShowInLegend = true;
        }
    }
}

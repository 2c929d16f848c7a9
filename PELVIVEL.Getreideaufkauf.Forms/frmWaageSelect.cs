/*
 * Shows a caller-supplied table of weighing records in the inherited selection grid, with
 * captions, visibility and kilogram formats set by fixed column position in OnLoad. The
 * constructor binds the table and keeps the CFG object, which OnLoad uses twice. Its WG_NAME_N map
 * feeds a WaageNummerNameFormatter that renders column 2 as number plus name. Its WG_NR_ENABLED
 * value decides, after base loading, whether column 2 is shown at all. Two nested ICustomFormatter
 * classes turn raw codes into display text and fall back to the raw value when no mapping applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;

using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database.Tables;


namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class frmWaageSelect : frmBaseSelect
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Kept from the constructor because OnLoad reads it later; a null value here makes OnLoad
        /// fail when it reads the configuration.
        /// </summary>
        private CFG cfg;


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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWaageSelect));
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(225, 452);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(393, 452);
            // 
            // frmWaageSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(744, 495);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "frmWaageSelect";
            this.ResumeLayout(false);
        }
        #endregion
    
        /// <summary>
        /// Columns are only shaped in OnLoad, which expects at least 39 columns (indexes 0 to 38)
        /// in a fixed order.
        /// </summary>
        public frmWaageSelect(DataTable dtWaage, CFG cfg)
        {
            InitializeComponent();
            gridData.DataSource = dtWaage;
            this.cfg = cfg;
        }

        /// <summary>
        /// Nr., KFZ, Anhänger, Fahrer, Kunde, Artikel, Einfahrt, Gewicht 1, Ausfahrt, Gewicht 2 and
        /// WS-Nr only get captions and keep their current visibility. Every other column except
        /// Waage is hidden, including Fall and Differenzgewicht, which still get captions.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            gridViewList.Columns[0].Caption = "Nr.";
            gridViewList.Columns[2].Caption = "Waage"; gridViewList.Columns[2].Visible = true;
            gridViewList.Columns[2].Width = 50;
            gridViewList.Columns[2].DisplayFormat.FormatType = FormatType.Custom;
            // With this formatter a scale number such as 3, mapped to the name A, is displayed as
            // 3-A.
            gridViewList.Columns[2].DisplayFormat.Format = new WaageNummerNameFormatter(cfg);
            gridViewList.Columns[2].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            gridViewList.Columns[1].Caption = "Fall"; gridViewList.Columns[1].Visible = false;
            gridViewList.Columns[3].Caption = "KFZ";
            gridViewList.Columns[4].Caption = "Anhänger";
            gridViewList.Columns[5].Caption = "Fahrer";
            gridViewList.Columns[6].Visible = false;
            gridViewList.Columns[7].Caption = "Kunde";
            gridViewList.Columns[8].Visible = false;
            gridViewList.Columns[9].Visible = false;
            gridViewList.Columns[10].Caption = "Artikel";
            gridViewList.Columns[11].Visible = false;
            gridViewList.Columns[12].Visible = false;
            gridViewList.Columns[13].Visible = false;
            gridViewList.Columns[14].Visible = false;
            gridViewList.Columns[15].Caption = "Einfahrt";
            // #,#0 rounds to whole kilograms with group separators, e.g. 12345.6 shows as 12,346
            // kg in an English culture.
            gridViewList.Columns[16].Caption = "Gewicht 1"; gridViewList.Columns[16].DisplayFormat.FormatType = FormatType.Numeric; gridViewList.Columns[16].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[17].Visible = false;
            gridViewList.Columns[18].Visible = false;
            gridViewList.Columns[19].Visible = false;
            gridViewList.Columns[20].Caption = "Ausfahrt";
            gridViewList.Columns[21].Caption = "Gewicht 2"; gridViewList.Columns[21].DisplayFormat.FormatType = FormatType.Numeric; gridViewList.Columns[21].DisplayFormat.FormatString = "{0:#,#0} kg";
            gridViewList.Columns[22].Visible = false;
            gridViewList.Columns[23].Visible = false;
            gridViewList.Columns[24].Visible = false;
            gridViewList.Columns[25].Caption = "Differenzgewicht"; gridViewList.Columns[25].DisplayFormat.FormatType = FormatType.Numeric; gridViewList.Columns[25].DisplayFormat.FormatString = "{0:#,#0} kg"; gridViewList.Columns[25].Visible = false;
            gridViewList.Columns[26].Visible = false;
            gridViewList.Columns[27].Visible = false;
            gridViewList.Columns[28].Visible = false;
            gridViewList.Columns[29].Visible = false;
            gridViewList.Columns[30].Visible = false;
            gridViewList.Columns[31].Visible = false;
            gridViewList.Columns[32].Visible = false;
            gridViewList.Columns[33].Visible = false;
            gridViewList.Columns[34].Visible = false;
            gridViewList.Columns[35].Visible = false;
            gridViewList.Columns[36].Visible = false;
            gridViewList.Columns[37].Caption = "WS-Nr";
            gridViewList.Columns[38].Visible = false;

            // The base load runs before the WG_NR_ENABLED check, so that check decides the final
            // visibility of column 2 whatever happened to it during loading.
            base.OnLoad(e);

            // Any value other than the string "1", including null, hides the Waage column.
            if (this.cfg.WG_NR_ENABLED == "1")
            {
                // Setting VisibleIndex to AbsoluteIndex gives the re-shown column visible position
                // 2 rather than leaving its place to the grid.
                if (!gridViewList.Columns[2].Visible) { gridViewList.Columns[2].Visible = true; gridViewList.Columns[2].VisibleIndex = gridViewList.Columns[2].AbsoluteIndex; }
            }
            else
            {
                if (gridViewList.Columns[2].Visible) { gridViewList.Columns[2].Visible = false; }
            }

        }
        /// <summary>
        /// Maps case codes 1 to 6 to purchase, sale, incoming and outgoing labels by comparing the
        /// value's text. Null and DBNull give an empty string, and any other value, e.g. 7, is
        /// returned as its own text.
        /// </summary>
        public class WaageFallFormatter : IFormatProvider, ICustomFormatter
        {
            public object GetFormat(Type type) { return this; }
            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                if ((arg == null) || (arg == DBNull.Value)) return "";

                if (arg.ToString() == "1")
                {
                    return "Getreide-Ankauf";
                }
                else if (arg.ToString() == "2")
                {
                    return "Getreide-Verkauf";
                }
                else if (arg.ToString() == "3")
                {
                    return "Mehl-Ankauf";
                }
                else if (arg.ToString() == "4")
                {
                    return "Mehl-Verkauf";
                }
                else if (arg.ToString() == "5")
                {
                    return "Sonst-Eingang";
                }
                else if (arg.ToString() == "6")
                {
                    return "Sonst.Ausgang";
                }

                return arg.ToString();
            }
        }

        public class WaageNummerNameFormatter : IFormatProvider, ICustomFormatter
        {
            private Dictionary<Int16, object> wg_name_n;   // short => Nummer , String => Name

            public WaageNummerNameFormatter(CFG cfg)
            {
                this.wg_name_n = cfg.WG_NAME_N;
            }

            /// <summary>
            /// Returns itself for every requested type, so String.Format hands each value to Format
            /// below.
            /// </summary>
            public object GetFormat(Type type)
            {
                return this;
            }
            /// <summary>
            /// The format string is ignored. Text that does not parse as Int16 (e.g. "abc", or
            /// 40000, which is above 32767), a number missing from the map, or a number mapped to
            /// an empty name is returned unchanged as text.
            /// </summary>
            public string Format(string format, object arg, IFormatProvider formatProvider)
            {
                if ((arg == null) || (arg == DBNull.Value)) return "";

                Int16 temp = 0;
                if (Int16.TryParse(arg.ToString(), out temp))
                {
                    if (wg_name_n.ContainsKey(temp) && (!String.IsNullOrEmpty(wg_name_n[temp].ToString())))
                    {
                        return temp.ToString() + "-" + wg_name_n[temp].ToString();
                    }
                }

                return arg.ToString();
            }
        }
    }
}

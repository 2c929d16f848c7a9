namespace PELVIVEL.Getreideaufkauf.Statistik
{
    partial class frmStatistikMengen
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.panelQuickSelect = new System.Windows.Forms.Panel();
            this.cboxQuickSelect = new System.Windows.Forms.ComboBox();
            this.lblQuickSelect = new System.Windows.Forms.Label();
            this.radioGroupSortOrder = new DevExpress.XtraEditors.RadioGroup();
            this.labelSortOrder = new DevExpress.XtraEditors.LabelControl();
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
            this.panelQuickSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSortOrder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.TabIndex = 0;
            // 
            // StatistikSuperTip
            // 
            toolTipTitleItem1.Text = "Neue Statistik";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Erstellt eine neue Statistik mit geänderten Vorgaben.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            // 
            // btnNew
            // 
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
            this.panelGrid.Location = new System.Drawing.Point(12, 59);
            this.panelGrid.Size = new System.Drawing.Size(306, 219);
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
            simpleDiagram3D1.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            simpleDiagram3D1.RuntimeRotation = true;
            this.chartControl.Diagram = simpleDiagram3D1;
            this.chartControl.Location = new System.Drawing.Point(324, 59);
            this.chartControl.Name = "chartControl";
            series1.Name = "Series 1";
            series1.View = pie3DSeriesView1;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pieSeriesView1.RuntimeExploding = false;
            this.chartControl.SeriesTemplate.View = pieSeriesView1;
            this.chartControl.Size = new System.Drawing.Size(328, 192);
            this.chartControl.TabIndex = 6;
            // 
            // lblStatistikInfo
            // 
            this.lblStatistikInfo.Location = new System.Drawing.Point(15, 42);
            this.lblStatistikInfo.Name = "lblStatistikInfo";
            this.lblStatistikInfo.Size = new System.Drawing.Size(267, 13);
            this.lblStatistikInfo.TabIndex = 4;
            this.lblStatistikInfo.Text = "Übersicht aller Anlieferungen im aktuellen Geschäftsjahr";
            // 
            // panelQuickSelect
            // 
            this.panelQuickSelect.Controls.Add(this.cboxQuickSelect);
            this.panelQuickSelect.Controls.Add(this.lblQuickSelect);
            this.panelQuickSelect.Location = new System.Drawing.Point(12, 11);
            this.panelQuickSelect.Name = "panelQuickSelect";
            this.panelQuickSelect.Size = new System.Drawing.Size(200, 25);
            this.panelQuickSelect.TabIndex = 7;
            // 
            // cboxQuickSelect
            // 
            this.cboxQuickSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxQuickSelect.FormattingEnabled = true;
            this.cboxQuickSelect.Items.AddRange(new object[] {
            "Heute",
            "Gestern",
            "Diese Woche",
            "Letzte Woche",
            "Gesamtes Jahr",
            "Letztes Jahr",
            "anderes Datum...",
            "anderer Zeitraum... "});
            this.cboxQuickSelect.Location = new System.Drawing.Point(88, 1);
            this.cboxQuickSelect.Name = "cboxQuickSelect";
            this.cboxQuickSelect.Size = new System.Drawing.Size(109, 21);
            this.cboxQuickSelect.TabIndex = 1;
            this.cboxQuickSelect.SelectedIndexChanged += new System.EventHandler(this.cboxQuickSelect_SelectedIndexChanged);
            // 
            // lblQuickSelect
            // 
            this.lblQuickSelect.AutoSize = true;
            this.lblQuickSelect.Location = new System.Drawing.Point(3, 3);
            this.lblQuickSelect.Name = "lblQuickSelect";
            this.lblQuickSelect.Size = new System.Drawing.Size(79, 13);
            this.lblQuickSelect.TabIndex = 0;
            this.lblQuickSelect.Text = "Schnellauswahl";
            // 
            // radioGroupSortOrder
            // 
            this.radioGroupSortOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioGroupSortOrder.EditValue = 2;
            this.radioGroupSortOrder.Location = new System.Drawing.Point(446, 251);
            this.radioGroupSortOrder.Name = "radioGroupSortOrder";
            this.radioGroupSortOrder.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupSortOrder.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.radioGroupSortOrder.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupSortOrder.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupSortOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupSortOrder.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "- nummer"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "- name"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "- menge")});
            this.radioGroupSortOrder.Size = new System.Drawing.Size(206, 27);
            this.radioGroupSortOrder.TabIndex = 8;
            this.radioGroupSortOrder.SelectedIndexChanged += new System.EventHandler(this.radioGroupSortOrder_SelectedIndexChanged);
            // 
            // labelSortOrder
            // 
            this.labelSortOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelSortOrder.Location = new System.Drawing.Point(324, 257);
            this.labelSortOrder.Name = "labelSortOrder";
            this.labelSortOrder.Size = new System.Drawing.Size(116, 13);
            this.labelSortOrder.TabIndex = 9;
            this.labelSortOrder.Text = "Sortierung nach Artikel :";
            // 
            // frmStatistikMengen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 281);
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.lblStatistikInfo);
            this.Controls.Add(this.panelQuickSelect);
            this.Controls.Add(this.labelSortOrder);
            this.Controls.Add(this.radioGroupSortOrder);
            this.Name = "frmStatistikMengen";
            this.Text = "Mengen-Statistik";
            this.Controls.SetChildIndex(this.radioGroupSortOrder, 0);
            this.Controls.SetChildIndex(this.labelSortOrder, 0);
            this.Controls.SetChildIndex(this.panelSearch, 0);
            this.Controls.SetChildIndex(this.panelQuickSelect, 0);
            this.Controls.SetChildIndex(this.lblStatistikInfo, 0);
            this.Controls.SetChildIndex(this.chartControl, 0);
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
            this.panelQuickSelect.ResumeLayout(false);
            this.panelQuickSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSortOrder.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.XtraEditors.LabelControl lblStatistikInfo;
        private System.Windows.Forms.Panel panelQuickSelect;
        private System.Windows.Forms.Label lblQuickSelect;
        private System.Windows.Forms.ComboBox cboxQuickSelect;
        private DevExpress.XtraEditors.RadioGroup radioGroupSortOrder;
        private DevExpress.XtraEditors.LabelControl labelSortOrder;
    }
}

using Resource1 = PELVIVEL.Getreideaufkauf.Graph.Properties.Resources;

#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion


namespace PELVIVEL.Getreideaufkauf.Graph {
    /// <summary>
    /// Expander-Control für Statistik
    /// </summary>
    public class Expander : UserControl {
        #region Member

        /// <summary>
        /// Marker ob der Expander auf oder zu steht.
        /// </summary>
        private States _currentState = States.Expanded;

        /// <summary>
        /// Die Schrift der Inhaltszeile
        /// </summary>
        private Font _rowFont;

        /// <summary>
        /// Die anzuzeigenden Zeilen in welchen der Expander aufgeklappt sind
        /// </summary>
        private List<string> _rowContent;

        /// <summary>
        /// Die Aufzählung der möglichen zu prüfenden Bereiche
        /// </summary>
        private PossibleTypes _examiningType;

        /// <summary>
        /// Größe des Bildchens links oben im Control
        /// </summary>
        private int _pictureSize = 16;

        /// <summary>
        /// Zeilen-Abstand der Inhaltszeile
        /// </summary>
        private int _RowSpacerSize = 2;

        /// <summary>
        /// Ende des Inhaltstextes von rechts nach links geschätzt
        /// </summary>
        private int _EndSpacerSize = 40;

        /// <summary>
        /// Gespeicherte Höhe im aufgeklappten Zustand
        /// </summary>
        private int _oldhieght;

        #endregion

        #region Delalgen

        public delegate void PanelStateChangedEventHandler(object sender, ExpanderSizeEventArgs args);

        #endregion

        #region Eigone Events

        public event PanelStateChangedEventHandler PanelStateChanged;

        #endregion

        #region Default-Variable

        private IContainer components;
        private Panel pnlTop;
        private Label lblTitle;
        private PictureBox picState;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="title"></param>
        /// <param name="examiningType"></param>
        public Expander(string title, PossibleTypes examiningType) {
            //Desginer-Methode
            InitializeComponent();


            // Double buffering with painting only in WM_PAINT avoids flicker when the control
            // resizes to fit its rows.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                     true);
            lblTitle.Text = title;
            _examiningType = examiningType;
            _rowFont = new Font("Microsoft Sans Serif", 8.25f);

            Refresh();
            // Processes pending window messages so the control paints at once. It can also run
            // other queued event handlers before the constructor returns.
            Application.DoEvents();
        }

        #endregion

        #region Oberflächenkomponenten

        /// <summary>
        /// Aktuallisiern der Oberfläche
        /// </summary>
        private void RegenerateControl() {
            //Aktuallisieren der Werte
            Width = getMaxWidth();
            Height = getMaxHeight();
            Invalidate();

            // Same as in the constructor: the new size and repaint are processed before the caller
            // continues.
            Application.DoEvents();
        }

        /// <summary>
        /// Malroutine des Expander-Controls
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e) {
            const int startPoint = 0;
            int moveable = pnlTop.Height;

            base.OnPaint(e);
            // Before any rows are assigned, only the title bar and background are drawn.
            if (_rowContent == null) {
                return;
            }
            Graphics gfx = e.Graphics;
            var blackfont = new SolidBrush(Color.Black);
            Image picture = getImage();
            foreach (string row in _rowContent) {
                //Bildchen zeichnen
                gfx.DrawImage(picture, new Point(startPoint, moveable));

                //Text zeichnen
                gfx.DrawString(row, _rowFont, blackfont, new PointF(startPoint + (_pictureSize + _RowSpacerSize*2), moveable + _RowSpacerSize*3));

                // Rows advance by the image's real height, while getMaxHeight reserves
                // _pictureSize per row; both must agree or the last rows are clipped.
                moveable += picture.Height + _RowSpacerSize;
            }
        }

        /// <summary>
        /// Rufe dasChargenBildchen aus den Resources ab
        /// </summary>
        /// <returns></returns>
        private Image getImage() {
            Image erg = null;

            // Any value other than the four listed leaves the result null.
            switch (_examiningType) {
                case PossibleTypes.Chargen:
                    erg = Resource1.Charge16;
                    break;
                case PossibleTypes.Wiegestreifen:
                    erg = Resource1.traktor16;
                    break;
                case PossibleTypes.Hand:
                    erg = Resource1.Hand16;
                    break;
                case PossibleTypes.Quali:
                    erg = Resource1.QtAvg16;
                    break;
            }
            return erg;
        }

        /// <summary>
        /// Aktuallisieren der Maximalen Höhe
        /// </summary>
        /// <returns></returns>
        private int getMaxHeight() {
            // Each row is counted as _pictureSize tall plus spacing. For a 20 px title bar and
            // three rows: 21 + 3 * (16 + 2) = 75, plus 2 gives 77.
            int max = pnlTop.Height + 1;
            Graphics gfx = CreateGraphics();
            if (_rowContent != null) {
                foreach (string row in _rowContent) {
                    max += _pictureSize + _RowSpacerSize;
                }
            }

            // Remembered here because collapsing overwrites Height; picState_Click reads it back
            // when expanding.
            _oldhieght = max + _RowSpacerSize;
            return max + _RowSpacerSize;
        }

        /// <summary>
        /// Aktuallisieren der Maximal-Breite
        /// </summary>
        /// <returns></returns>
        private int getMaxWidth() {
            int max = 0;

            Graphics gfx = CreateGraphics();
            // The width is the larger of the title and the widest row. With the label at X = 22
            // and 100 px of title text: 22 + 100 + 40 = 162. A 150 px row gives 150 + 16 + 6 =
            // 172, so the control becomes 172 wide.
            max = lblTitle.Location.X + (int)gfx.MeasureString(lblTitle.Text, lblTitle.Font).Width + _EndSpacerSize;

            if (_rowContent != null) {
                foreach (string row in _rowContent) {
                    int z = (int)gfx.MeasureString(row, _rowFont).Width + (_pictureSize + _RowSpacerSize*3);
                    if (z > max) {
                        max = z;
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Meldet die Größenänderung des Expanders.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPanelStateChanged(object sender, ExpanderSizeEventArgs args) {
            // Without subscribers, the toggle still changes the height but reports nothing.
            if (PanelStateChanged != null) {
                PanelStateChanged(sender, args);
            }
        }

        /// <summary>
        /// Reagiert auf den Klick auf die Expander-Pfeilchen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picState_Click(object sender, EventArgs e) {
            //Aktuelle Position ändern
            // ReSharper disable ConditionIsAlwaysTrueOrFalse
            if (_currentState == States.Expanded) {
                // ReSharper restore ConditionIsAlwaysTrueOrFalse
                _currentState = States.Collapsed;
            } else if (_currentState == States.Collapsed) {
                _currentState = States.Expanded;
            }


            // ReSharper disable SwitchStatementMissingSomeCases
            switch (_currentState) {
                // The state was already flipped above, so this case runs when the panel is being
                // opened again. It restores the height last computed by getMaxHeight, which only
                // runs when RowContent is assigned.
                case States.Expanded: // -> Verkleinern
                    // ReSharper restore SwitchStatementMissingSomeCases

                    //Pfeil auf Zugeklappt stellen
                    picState.Image = Resource1.Collapse9;

                    //Bereich erweitern
                    Height = _oldhieght;
                    break;

                // Collapsing leaves only the title bar visible; the row list is kept, so expanding
                // again needs no recalculation.
                case States.Collapsed: //-> Vergrößern

                    //Pfeil auf ausgeklappt setzen
                    picState.Image = Resource1.Expand9;

                    //Bereich verkleinern
                    Height = pnlTop.Height;
                    break;
            }

            // Raised after Height has changed, so handlers can read the new size when laying out
            // neighbouring expanders.
            OnPanelStateChanged(this, new ExpanderSizeEventArgs(this));
        }

        #endregion

        #region Verwaltung

        /// <summary>
        /// Kontent für die Zeile
        /// </summary>
        [Browsable(false)]
        public List<string> RowContent {
            get { return _rowContent; }
            // A null value is ignored and the previous list stays. The list is held by reference,
            // so later changes to it neither resize nor repaint the control until it is assigned
            // again.
            set {
                //Zuweisung
                if (value != null) {
                    _rowContent = value;

                    //Aktualisiern wenn änderbar
                    RegenerateControl();
                }
            }
        }

        /// <summary>
        /// Aktueller Status des Expanders
        /// </summary>
        [Browsable(false)]
        public States CurrentState {
            get { return _currentState; }
        }

        /// <summary>
        /// Schrift der Reinhaltszeilen
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        public Font RowFont {
            get { return _rowFont; }
            // Changing the font does not resize the control; the width is only remeasured on the
            // next RowContent assignment.
            set { _rowFont = value; }
        }

        /// <summary>
        /// Text der Titelleiste
        /// </summary>
        [Category("Appearance")]
        [Browsable(true)]
        public string TitleBarText {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Farbe der Titelzeile der Gruppe
        /// </summary>
        [DefaultValue(typeof (Color)), Browsable(true)]
        [Category("Appearance")]
        public Color TitleBarColor {
            get { return pnlTop.BackColor; }
            set { pnlTop.BackColor = value; }
        }

        /// <summary>
        /// Schriftfarbe der Titelzeile
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(typeof (Color))]
        public Color TitleBarTextColor {
            get { return lblTitle.ForeColor; }
            set { lblTitle.ForeColor = value; }
        }

        #endregion

        #region Aufzählungen

        /// <summary>
        /// -Aufzählung mit den Möglichen anzeigen
        /// </summary>
        public enum States {
            Collapsed,
            Expanded
        }

        /// <summary>
        /// Aufzählung mit den möglichen Arten zum Prüfen
        /// </summary>
        public enum PossibleTypes {
            Chargen,
            Wiegestreifen,
            Hand,
            Quali
        }

        #endregion

        #region Default-IDE-Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picState = new System.Windows.Forms.PictureBox();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.SteelBlue;
            this.pnlTop.Controls.Add(this.picState);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.ForeColor = System.Drawing.SystemColors.Desktop;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(198, 20);
            this.pnlTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(22, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(51, 15);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "lblTitle";
            // 
            // picState
            // 
            this.picState.Image = global::PELVIVEL.Getreideaufkauf.Graph.Properties.Resources.Collapse9;
            this.picState.Location = new System.Drawing.Point(6, 5);
            this.picState.Name = "picState";
            this.picState.Size = new System.Drawing.Size(10, 10);
            this.picState.TabIndex = 2;
            this.picState.TabStop = false;
            this.picState.Click += new System.EventHandler(this.picState_Click);
            // 
            // Expander
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlTop);
            this.Name = "Expander";
            this.Size = new System.Drawing.Size(198, 20);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picState)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}

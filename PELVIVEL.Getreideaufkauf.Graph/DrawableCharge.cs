/*
 * Shows one charge record from the database as a rounded, gradient-filled box with a two-line
 * title and up to four collapsible Expander sections (Chargen, Lieferungen, Handerfassung,
 * Qualitäten). The constructor runs Analyse, which turns the charge row, its position rows and
 * averaged quality values into string lists. commonUICodeSetup then creates an Expander only for
 * each non-empty list. RegenerateControl sizes the control in two steps: getMaxWidth first, then
 * getMaxHeight, which stacks the expanders vertically and, on its first call only, records their
 * full heights. Clicking the main icon toggles between Expanded and Collapsed by setting the
 * expander heights to zero or back to the recorded values. Every size change raises
 * SizeStateChanged so the hosting container can lay its controls out again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.Data;

using PELVIVEL.Getreideaufkauf.Database;
using Tables = PELVIVEL.Getreideaufkauf.Database.Tables;

namespace PELVIVEL.Getreideaufkauf.Graph
{
    public class DrawableCharge : UserControl
    {
        /// <summary>
        /// Database connection passed in by the constructor and used only by Analyse to read the
        /// charge, its positions and its averages.
        /// </summary>
        Database.Instance dbInstance = null;

        /// <summary>
        /// Expanded and Collapsed are set by the main icon; PartiallyCollasped is set when a single
        /// section reports that it collapsed, and the next icon click turns it back into Expanded.
        /// </summary>
        public enum States : int
        {
            Collapsed = 0,
            PartiallyCollasped = 1,
            Expanded = 2
        };

        /// <summary>
        /// Raised after every change of size or state so a container can reposition this control
        /// and its neighbours.
        /// </summary>
        public delegate void SizeStateChangedEventHandler(object sender, SizeEventArgs args);
        public event SizeStateChangedEventHandler SizeStateChanged;
        void OnSizeStateChanged(object sender, SizeEventArgs args)
        {
            // The null check keeps the control usable when no container has subscribed.
            if (SizeStateChanged != null)
                SizeStateChanged(sender, args);
        }

        // E-Ware Table
        private string _Name = "";
        /// <summary>
        /// Two-line title built by Analyse; stays empty when the charge lookup does not return
        /// exactly one row.
        /// </summary>
        private string _Text = "";
        /// <summary>
        /// Key of the charge row, passed unchanged to every table query in Analyse.
        /// </summary>
        private object _Id = DBNull.Value;

        /// <summary>
        /// Display rows for the Chargen section: one entry per position row that has a value in
        /// column 8.
        /// </summary>
        List<string> _CH = new List<string>();
        /// <summary>
        /// Display rows for the Lieferungen section: one entry per position row that has a value in
        /// column 2.
        /// </summary>
        List<string> _WS = new List<string>();
        /// <summary>
        /// Display rows for the Handerfassung section: position rows with neither column 2 nor
        /// column 8 set.
        /// </summary>
        List<string> _HD = new List<string>();
        /// <summary>
        /// Display rows for the Qualitäten section, one per row of the averages table.
        /// </summary>
        List<string> _QT = new List<string>();
        /// <summary>
        /// Distinct column-9 values of the Chargen position rows with a positive weight, shown in
        /// the hover tooltip.
        /// </summary>
        List<string> _Associations = new List<string>();
        /// <summary>
        /// Distinct column-8 values of the Chargen position rows with a positive weight, in the
        /// order they were first met.
        /// </summary>
        List<string> _ParentIds = new List<string>();

        /// <summary>
        /// Side length in pixels of the square main expand/collapse icon; it also enters the width
        /// and height sums.
        /// </summary>
        int _expanderSize = 13;

        int _Level = 0;
        System.Drawing.Font _rowFont = null;
        System.Drawing.Font _titleFont = null;
        /// <summary>
        /// Both end positions start at 0 and nothing here changes them, so the size branches that
        /// depend on them only matter if they become positive.
        /// </summary>
        int _interfaces_X_End_Pos = 0;
        int _interfaces_Y_End_Pos = 0;


        // Borders
        int _genericSpaceSizeH = 6;
        /// <summary>
        /// Vertical gap in pixels, used above and below the icon row, before the title and once
        /// more at the bottom.
        /// </summary>
        int _genericSpaceSizeV = 10;


        /// <summary>
        /// Section controls stay null when their list is empty; every layout and state method
        /// checks for null before using them.
        /// </summary>
        Expander _ucCH;
        Expander _ucWS;
        Expander _ucHD;
        Expander _ucQT;

        private PictureBox _picMainExpander;

        /// <summary>
        /// Vertical start and end of the band above the main body; the title is drawn 10 px below
        /// the end.
        /// </summary>
        int _interfaceDrawingLineStart = 0;
        int _interfaceDrawingLineEnd = 0;

        /// <summary>
        /// Top y of the rounded body. It stays 0 unless _interfaces_Y_End_Pos is positive.
        /// </summary>
        int _MainBodyRenderStart = 0;

        // Main Body Values
        int _MainBodyBorderWidth = 2;
        System.Drawing.Color _ClassStartColor = System.Drawing.Color.LightGray;
        System.Drawing.Color _ClassEndColor = System.Drawing.Color.White;
        System.Drawing.Color _ClassBorderColor = System.Drawing.Color.SteelBlue;

        // Used to make it easier to programaticaly collapse control
        int _WSOldHeight = 0;
        /// <summary>
        /// Section heights captured during the first getMaxHeight call; showExpanders restores
        /// these values when the control expands.
        /// </summary>
        int _CHOldHeight = 0;
        int _HDOldHeight = 0;
        int _QTOldHeight = 0;
        States _currentState = States.Expanded;

        /// <summary>
        /// Set after the first getMaxHeight, so the recorded heights and _FullExpandedHeight keep
        /// their fully expanded values after a section is set to height 0.
        /// </summary>
        bool _latchedIn = false;

        /// <summary>
        /// Grid position stored for a container; nothing in this control reads it.
        /// </summary>
        int _ContainerRow = 0;
        int _ContainerColumn = 0;
        /// <summary>
        /// Height of the whole control measured during the first layout, while all sections still
        /// had their full heights.
        /// </summary>
        int _FullExpandedHeight = 0;

        /// <summary>
        /// The border colour is read at paint time, so a new value shows on the next repaint.
        /// </summary>
        [Browsable(true), Category("Appearance"), DefaultValue(typeof(Color))]
        public Color ClassBorderColor
        {
            get { return _ClassBorderColor; }
            set { _ClassBorderColor = value; }
        }

        [Browsable(true), Category("Appearance"), DefaultValue(typeof(Color))]
        public Color ClassStartColor
        {
            get { return _ClassStartColor; }
            set { _ClassStartColor = value; }
        }

        [Browsable(true), Category("Appearance"), DefaultValue(typeof(Color))]
        public Color ClassEndColor
        {
            get { return _ClassEndColor; }
            set { _ClassEndColor = value; }
        }

        [Browsable(true)]
        public System.Drawing.Font TitleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; }
        }

        [Browsable(true)]
        public System.Drawing.Font RowFont
        {
            get { return _rowFont; }
            set { _rowFont = value; }
        }

        [Browsable(true)]
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// Read-only. It returns the title built by Analyse, and both getMaxWidth and OnPaint
        /// measure and draw this text.
        /// </summary>
        public override string Text
        {
            get { return _Text; }
        }

        [Browsable(false)]
        public int FullExpandedHeight
        {
            get { return _FullExpandedHeight; }
            set { _FullExpandedHeight = value; }
        }

        [Browsable(false)]
        public int ContainerRow
        {
            get { return _ContainerRow; }
            set { _ContainerRow = value; }
        }

        [Browsable(false)]
        public int ContainerColumn
        {
            get { return _ContainerColumn; }
            set { _ContainerColumn = value; }
        }

        [Browsable(false)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        [Browsable(false)]
        public List<string> CH
        {
            get { return _CH; }
        }

        [Browsable(false)]
        public List<string> WS
        {
            get { return _WS; }
        }

        [Browsable(false)]
        public List<string> HD
        {
            get { return _HD; }
        }

        [Browsable(false)]
        public List<string> QT
        {
            get { return _QT; }
        }

        [Browsable(false)]
        public List<string> ParentChargeIds
        {
            get { return _ParentIds; }
        }

        /// <summary>
        /// The setter swaps the whole list, which changes what the hover tooltip shows.
        /// </summary>
        [Browsable(false)]
        public List<string> Associations
        {
            get { return _Associations; }
            set { _Associations = value; }
        }

        [Browsable(false)]
        public States CurrentState
        {
            // Setting this directly changes neither the icon nor the section heights;
            // ChangeStateOfControl reads it to choose the next state.
            get { return _currentState; }
            set { _currentState = value; }
        }

        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;

        public DrawableCharge(Database.Instance dbInstance, object key, int level)
        {
            // Runs first so toolTip1 and the hover handler exist before any data is loaded.
            InitializeComponent();

            this.dbInstance = dbInstance;
            _Id = key;
            _Level = level;

            // User painting with double buffering: OnPaint draws the whole control, and
            // ResizeRedraw repaints it whenever RegenerateControl changes its size.
            SetStyle(ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer, true);

            // Fonts are set before Analyse and setup because getMaxWidth measures the title with
            // _titleFont during setup.
            _rowFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            _titleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);

            BorderStyle = BorderStyle.None;

            // Placeholder size; RegenerateControl replaces it during commonUICodeSetup.
            Width = 5;
            Height = 5;

            // Analyse must finish before commonUICodeSetup, because the setup creates a section
            // only for a list that already holds entries.
            Analyse();
            commonUICodeSetup();
        }

        void Analyse()
        {
            // Builds the title and the four section lists only when exactly one charge row is
            // returned; otherwise the control keeps an empty title and no sections.
            DataTable chargeTable = Tables.CHARGE.Select(dbInstance, true, _Id);
            if ((chargeTable != null) && (chargeTable.Rows.Count==1))
            {
                _Text = "Zelle: " + chargeTable.Rows[0][1].ToString() + " Charge:" + chargeTable.Rows[0][3].ToString();
                _Name = chargeTable.Rows[0][3].ToString();

                // Null columns count as 0. "von" is also the base for every percentage below, for
                // example 2500 kg of a von of 10000 gives "2500 kg / 25.00%".
                decimal von = ((chargeTable.Rows[0][10] == DBNull.Value) ? 0 : (Convert.ToDecimal(chargeTable.Rows[0][10])));
                decimal ab = ((chargeTable.Rows[0][11] == DBNull.Value) ? 0 : (Convert.ToDecimal(chargeTable.Rows[0][11])));
                decimal netto = ((chargeTable.Rows[0][12] == DBNull.Value) ? 0 : (Convert.ToDecimal(chargeTable.Rows[0][12])));

                _Text += Environment.NewLine;
                _Text += "Zu: " + von.ToString();
                _Text += " Ab: " + ab.ToString();
                _Text += " = " + netto.ToString() + " kg";

                // Passing null as the third argument selects position rows by the charge key
                // alone.
                DataTable chargePosTabel = Tables.CHARGE_POS.Select(dbInstance, _Id, (object)null);

                if (chargePosTabel != null)
                {
                    for (int row = 0; row < chargePosTabel.Rows.Count; row++)
                    {
                        string nettoStr = "";
                        Decimal nettoGewicht = ((chargePosTabel.Rows[row][12] == DBNull.Value) ? 0 : (Convert.ToDecimal(chargePosTabel.Rows[row][12])));
                        // The von != 0 check avoids a division by zero; when it fails, or the
                        // weight is 0 or negative, only the kilograms are shown.
                        if (nettoGewicht > 0 && von != 0)
                        {
                            nettoStr = string.Format("{0:#########0} kg / {1:##0.00}%", nettoGewicht, nettoGewicht * 100 / von);
                        }
                        else
                        {
                            nettoStr = string.Format("{0:#########0} kg", nettoGewicht);
                        }

                        // A row can land in more than one list: with both columns 2 and 8 set it
                        // adds one entry to WS and one to CH.
                        if (chargePosTabel.Rows[row][2] == DBNull.Value &&
                            chargePosTabel.Rows[row][8] == DBNull.Value)
                        {
                            string eware = chargePosTabel.Rows[row][11].ToString();
                            // Names longer than 30 characters are cut to 27 characters plus "...",
                            // so every entry stays at most 30 characters long.
                            if (eware.Length > 30)
                            {
                                eware = eware.Substring(0, 27) + "...";
                            }

                            _HD.Add(eware + " = " + nettoStr);
                        }

                        if (chargePosTabel.Rows[row][2] != DBNull.Value)
                        {
                            _WS.Add(chargePosTabel.Rows[row][3].ToString() + " = " + nettoStr);
                        }

                        if (chargePosTabel.Rows[row][8] != DBNull.Value)
                        {
                            _CH.Add(chargePosTabel.Rows[row][9].ToString() + " = " + nettoStr);
                            // Only positions with a positive weight count as links; the Contains
                            // checks keep both lists free of duplicates.
                            if (nettoGewicht > 0)
                            {
                                if (!_Associations.Contains(chargePosTabel.Rows[row][9].ToString()))
                                {
                                    _Associations.Add(chargePosTabel.Rows[row][9].ToString());
                                }

                                if (!_ParentIds.Contains(chargePosTabel.Rows[row][8].ToString()))
                                {
                                    _ParentIds.Add(chargePosTabel.Rows[row][8].ToString());
                                }
                            }
                        }
                    }

                    // Averages are loaded only when the position query returned a table. Each row
                    // gives a column-2 name, truncated like above, and a column-3 value with two
                    // decimals.
                    DataTable qualiTable = Tables.CHARGE.Durchschnittswerte(dbInstance, _Id, 10);
                    foreach (DataRow qRow in qualiTable.Rows)
                    {
                        string eware = qRow[2].ToString();
                        if (eware.Length > 30)
                        {
                            eware = eware.Substring(0, 27) + "...";
                        }

                        Decimal mittelwert = Convert.ToDecimal(qRow[3]);
                        _QT.Add(string.Format("{0} = {1:##0.00}", eware, mittelwert));
                    }
                }
            }
        }

        /// <summary>
        /// Creates the sections and the icon, then lays them out once while expanded, so
        /// getMaxHeight records their full heights, and then calls ChangeStateOfControl. Because
        /// the state starts as Expanded, that call switches it to Collapsed, so every new control
        /// first appears collapsed.
        /// </summary>
        void commonUICodeSetup()
        {
            // Setup the sections (CH,WS,HD,QT)
            if (_CH.Count > 0)
            {
                // Each section gets its list as row content and reports its own collapse and
                // expand through _Expander_PanelStateChanged.
                _ucCH = new Expander("Chargen", Expander.PossibleTypes.Chargen);
                _ucCH.RowContent = _CH;
                _ucCH.PanelStateChanged += new Expander.PanelStateChangedEventHandler(_Expander_PanelStateChanged);
            }

            if (_WS.Count > 0)
            {
                _ucWS = new Expander("Lieferungen",Expander.PossibleTypes.Wiegestreifen);
                _ucWS.RowContent = _WS;
                _ucWS.PanelStateChanged += new Expander.PanelStateChangedEventHandler(_Expander_PanelStateChanged);
            }

            if (_HD.Count > 0)
            {
                _ucHD = new Expander("Handerfassung", Expander.PossibleTypes.Hand);
                _ucHD.RowContent = _HD;
                _ucHD.PanelStateChanged += new Expander.PanelStateChangedEventHandler(_Expander_PanelStateChanged);
            }

            if (_QT.Count > 0)
            {
                _ucQT = new Expander("Qualitäten", Expander.PossibleTypes.Quali);
                _ucQT.RowContent = _QT;
                _ucQT.PanelStateChanged += new Expander.PanelStateChangedEventHandler(_Expander_PanelStateChanged);
            }

            // Setup the Expander Image
            _picMainExpander = new PictureBox();
            // Starts with the collapse image; ChangeStateOfControl sets the image that matches the
            // state.
            _picMainExpander.Name = "picExpander";
            _picMainExpander.Image = global::PELVIVEL.Getreideaufkauf.Graph.Properties.Resources.MainCollapse13;
            _picMainExpander.Width = _expanderSize;
            _picMainExpander.Height = _expanderSize;
            _picMainExpander.Click += new EventHandler(_picMainExpander_Click);

            RegenerateControl();
            ChangeStateOfControl();

            Controls.Add(_picMainExpander);
        }

        // Change Status on Pressing icon
        void _picMainExpander_Click(object sender, EventArgs e)
        {
            // The same toggle as the programmatic call, so the click also relayouts and raises
            // SizeStateChanged.
            ChangeStateOfControl();
        }


        // Change the visual state as reqired on the control
        public void ChangeStateOfControl()
        {
            // Toggles the state: Expanded becomes Collapsed, while Collapsed and
            // PartiallyCollasped both become Expanded.
            if (_currentState == States.Expanded)
            {
                _currentState = States.Collapsed;
            }
            else if (_currentState == States.Collapsed || _currentState == States.PartiallyCollasped)
            {
                _currentState = States.Expanded;
            }

            // Shows the image for the next action and sets every section to height 0 or back to
            // its recorded height.
            switch (_currentState)
            {
                case States.PartiallyCollasped:
                case States.Expanded:
                    _picMainExpander.Image = global::PELVIVEL.Getreideaufkauf.Graph.Properties.Resources.MainCollapse13;
                    showExpanders(true);
                    break;
                case States.Collapsed:
                    _picMainExpander.Image = global::PELVIVEL.Getreideaufkauf.Graph.Properties.Resources.MainExpand13;
                    showExpanders(false);
                    break;
            }

            // Layout must run before the event so subscribers read the new Width and Height.
            RegenerateControl();
            OnSizeStateChanged(this, new SizeEventArgs(this));
        }

        // Sections can be shown / collapsed
        void setExpanderState(bool visible, Expander expander, int old_expanderHeight)
        {
            if (expander != null)
            {
                // Set to zero or restore old height
                if (!visible)
                {
                    // Height 0 hides the section but keeps it in Controls, so getMaxHeight still
                    // places it and adds 0 to the total.
                    expander.Height = 0;
                }
                else
                {
                    // Restores the height recorded during the first layout, not the height the
                    // section had right before it collapsed.
                    expander.Height=old_expanderHeight;
                }
            }
        }

        // Do show procedure
        void showExpanders(bool visible)
        {
            // Null sections are skipped inside setExpanderState, so a charge without, say, quality
            // rows needs no special case.
            setExpanderState(visible, _ucCH,_CHOldHeight);
            setExpanderState(visible, _ucWS,_WSOldHeight);
            setExpanderState(visible, _ucHD,_HDOldHeight);
            setExpanderState(visible, _ucQT, _QTOldHeight);
        }


        // A Expander has changed notify class through a event
        void _Expander_PanelStateChanged(object sender, ExpanderSizeEventArgs args)
        {
            // The control is resized first, from the section's new height, and the state is
            // updated afterwards; the main icon image is left as it is.
            RegenerateControl();
            if (args.CurrentState == Expander.States.Collapsed)
            {
                // One collapsed section marks the whole control as PartiallyCollasped, so the next
                // icon click expands it instead of collapsing it.
                CurrentState = DrawableCharge.States.PartiallyCollasped;
            }
            else if (args.CurrentState == Expander.States.Expanded)
            {
                CurrentState = DrawableCharge.States.Expanded;
            }
            OnSizeStateChanged(this, new SizeEventArgs(this));
        }

        // Controls the height of all the elements in the control
        public void RegenerateControl()
        {
            // Width must come before height: getMaxHeight uses the new Width to place the icon and
            // to set each section's width.
            Width = getMaxWidth();
            Height = getMaxHeight();
            Invalidate();
            // Processes pending window messages, including the repaint queued by Invalidate,
            // before returning to the caller.
            Application.DoEvents();
        }

        // Retrieve max height os the control so that is free to expand and collapse
        int getMaxHeight()
        {
            int myMaxHeight = 0;
            System.Drawing.Graphics myGraphics = CreateGraphics();

            // Only when _interfaces_Y_End_Pos is positive: the body is moved 30 px below it, and
            // the band between +15 and +30 is noted for other drawing.
            if (_interfaces_Y_End_Pos > myMaxHeight)
            {
                _interfaceDrawingLineStart = _interfaces_Y_End_Pos + 15;
                _interfaceDrawingLineEnd = _interfaces_Y_End_Pos + 30;
                myMaxHeight = _interfaceDrawingLineEnd;
                _MainBodyRenderStart = _interfaceDrawingLineEnd;
            }

            // Top the position of the expansion button
            int expanderIconBaseX = Width - (_genericSpaceSizeH + _expanderSize);
            int expanderIconBaseY = myMaxHeight + _genericSpaceSizeH;
            _picMainExpander.Location = new Point(expanderIconBaseX, expanderIconBaseY);

            // Reserves the icon row plus two gaps: 10 + 13 + 10 + 10 = 43 px, so with y end at 0
            // the first section starts at y = 43.
            myMaxHeight +=  (_genericSpaceSizeV + _expanderSize) + _genericSpaceSizeV + _genericSpaceSizeV;

            SuspendLayout();

            // Get the border width
            int borderWidthDivided = _MainBodyBorderWidth / 2;

            // CH Code is first if not null
            if (_ucCH!=null)
            {
                // Sections are stacked in the fixed order CH, WS, HD, QT, each starting where the
                // one before it ended; a collapsed section adds 0.
                _ucCH.Location = new Point(borderWidthDivided, myMaxHeight);
                _ucCH.Width = Width - _MainBodyBorderWidth;
                Controls.Add(_ucCH);
                myMaxHeight += _ucCH.Height;
            }

            // WS Code is second if not null
            if (_ucWS != null)
            {
                _ucWS.Location = new Point(borderWidthDivided, myMaxHeight);
                _ucWS.Width = Width - _MainBodyBorderWidth;
                Controls.Add(_ucWS);
                myMaxHeight += _ucWS.Height;
            }

            // HD Code is third if not null
            if (_ucHD != null)
            {
                _ucHD.Location = new Point(borderWidthDivided, myMaxHeight);
                _ucHD.Width = Width - _MainBodyBorderWidth;
                Controls.Add(_ucHD);
                myMaxHeight += _ucHD.Height;
            }

            // QT Code is last if not null
            if (_ucQT != null)
            {
                _ucQT.Location = new Point(borderWidthDivided, myMaxHeight);
                _ucQT.Width = Width - _MainBodyBorderWidth;
                Controls.Add(_ucQT);
                myMaxHeight += _ucQT.Height;
            }

            // Fixup a 10px border at the end
            myMaxHeight += _genericSpaceSizeV;

            ResumeLayout();

            // Runs only on the first call, while every section still has its full height; later
            // collapses cannot overwrite these values.
            if (!_latchedIn )
            {
                _FullExpandedHeight = myMaxHeight;

                if (_ucCH != null)
                {
                    _CHOldHeight = _ucCH.Height;
                }

                if (_ucWS != null)
                {
                    _WSOldHeight = _ucWS.Height;
                }

                if (_ucHD != null)
                {
                    _HDOldHeight = _ucHD.Height;
                }

                if (_ucQT != null)
                {
                    _QTOldHeight = _ucQT.Height;
                }
                
                _latchedIn = true;
            }

            return myMaxHeight;
        }


        // Retrieve max width of the control so that is can fit all elements inside of it
        int getMaxWidth()
        {
            int myMaxWidth = 0;
            // Used only to measure the title text below.
            Graphics myGraphics = CreateGraphics();


            if (_interfaces_X_End_Pos > myMaxWidth)
            {
                myMaxWidth = _interfaces_X_End_Pos;
            }

            // Title 
            int titleWidth = _genericSpaceSizeH + (int)myGraphics.MeasureString(Text, _titleFont).Width + _genericSpaceSizeH + _expanderSize + _genericSpaceSizeH;
            // The result is the largest of the title width and the section widths, plus the 2 px
            // border; the 231 px example returns 233.
            if (titleWidth > myMaxWidth)
            {
                myMaxWidth = titleWidth;
            }


            // CH
            if (_ucCH != null && _ucCH.Width > myMaxWidth)
            {
                myMaxWidth = _ucCH.Width;
            }

            // WS
            if (_ucWS != null && _ucWS.Width > myMaxWidth)
            {
                myMaxWidth = _ucWS.Width;
            }

            // HD
            if (_ucHD != null && _ucHD.Width > myMaxWidth)
            {
                myMaxWidth = _ucHD.Width;
            }

            if (_ucQT != null && _ucQT.Width > myMaxWidth)
            {
                myMaxWidth = _ucQT.Width;
            }



            return myMaxWidth+_MainBodyBorderWidth;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws the rounded body from _MainBodyRenderStart down to the bottom, filled with a
            // left-to-right gradient from ClassStartColor to ClassEndColor, then its outline and
            // the title.
            base.OnPaint(e);

            Graphics graphics = e.Graphics;

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush borderColor = new SolidBrush(_ClassBorderColor);

            //draw
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            int borderWidthDivided = _MainBodyBorderWidth / 2;

            // INFO: Main Body
            Rectangle mainBody = new Rectangle(0, _MainBodyRenderStart, this.Width - borderWidthDivided, this.Height - _MainBodyRenderStart - borderWidthDivided);
            int radius = 10;
            // With a radius of 10, a body that is 20 px or less in width or height gets drawn as a
            // capsule by GetRoundedRect.
            GraphicsPath path = GetRoundedRect(mainBody, radius);

            System.Drawing.Drawing2D.LinearGradientBrush myMainColor = new System.Drawing.Drawing2D.LinearGradientBrush(mainBody, _ClassStartColor, _ClassEndColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            graphics.FillPath(myMainColor, path);
            graphics.DrawPath(new Pen(borderColor, _MainBodyBorderWidth), path);

            // Title
            graphics.DrawString(Text, TitleFont, blackBrush, new PointF(_genericSpaceSizeH * 2, _interfaceDrawingLineEnd+_genericSpaceSizeV));
        }

        // Draw the arrow and place the string to indicate base class is present
        void DrawInheritenceArrow(System.Drawing.Graphics g, System.Drawing.Drawing2D.GraphicsPath path, string baseName)
        {
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush borderColor = new SolidBrush(_ClassBorderColor);
            Pen blackPen = new Pen(blackBrush);

            // The arrow starts 8 px below the title's first line: a 5 px stem, then a filled
            // triangle 4 px high and 4 px deep, with baseName drawn 13 px right of the start and
            // vertically centred on it.
            int posX = _genericSpaceSizeH * 2;
            int posY = _interfaceDrawingLineEnd + (_genericSpaceSizeV) + TitleFont.Height + 8;

            g.DrawLine(blackPen, new Point(posX, posY), new Point(posX + 5, posY));

            // The path passed in is replaced by a new one here, so the caller's path is not
            // changed.
            path = new GraphicsPath();
            path.AddLine(new Point(posX + 5, posY - 4), new Point(posX + 5, posY + 4));
            path.AddLine(new Point(posX + 5, posY - 4), new Point(posX + 5 + 4, posY));
            path.AddLine(new Point(posX + 5 + 4, posY), new Point(posX + 5, posY + 4));
            g.FillPath(blackBrush, path);

            g.DrawString(baseName, _rowFont, blackBrush, new PointF(posX + 13, posY - RowFont.Height / 2));
        }

        /// <summary>
        /// Adds one quarter-circle arc per corner, moving the diameter-sized arc box clockwise from
        /// top-left, and CloseFigure joins them with straight edges.
        /// </summary>
        GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // if corner radius is less than or equal to zero, 
            // return the original rectangle 
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();

                return mPath;
            }

            // if the corner radius is greater than or equal to 
            // half the width, or height (whichever is shorter) 
            // then return a capsule instead of a lozenge 
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);

            // create the arc for the rectangle sides and declare 
            // a graphics path object for the drawing 
            float diameter = radius * 2.0F;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            GraphicsPath path = new GraphicsPath();

            // top left arc 
            path.AddArc(arc, 180, 90);

            // top right arc 
            arc.X = baseRect.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc 
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A wider rectangle gets half circles on the left and right, a taller one gets them on the
        /// top and bottom, and a square gets a circle; on any exception the full ellipse is used,
        /// and the figure is closed in every case.
        /// </summary>
        GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            GraphicsPath path = new GraphicsPath();

            try
            {
                if (baseRect.Width > baseRect.Height)
                {
                    // return horizontal capsule 
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // return vertical capsule 
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // return circle 
                    path.AddEllipse(baseRect);
                }
            }
            catch (Exception)
            {
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }
            return path;
        }

        /// <summary>
        /// Lowercases the input and, when a dot appears after the first character, keeps only the
        /// text after the last dot: "System.Drawing.Font" becomes "font", while ".net" stays ".net"
        /// because its only dot is at index 0.
        /// </summary>
        string LowerAndTrim(string sIn)
        {
            string sOut = sIn;
            sOut = sOut.ToLower();

            if (sOut.IndexOf(".") > 0)
            {
                sOut = sOut.Substring(sOut.LastIndexOf(".") + 1);
            }

            return sOut;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DrawableCharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MouseHover += new System.EventHandler(this.DrawableClass_MouseHover);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Shows the distinct linked values collected by Analyse for 5 seconds; with no links
        /// nothing is shown.
        /// </summary>
        private void DrawableClass_MouseHover(object sender, EventArgs e)
        {
            if (_Associations.Count > 0)
            {
                // Show the association as tooltip
                string tipContent = "Verknüpfungen\r\n\r\n";
                foreach (string name in _Associations)
                {
                    tipContent += name + "\r\n";
                }
                toolTip1.Show(tipContent, this, 5000);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Holds the state of a partial form class derived from frmBase: Win32 device-change message
 * constants, boolean flags that all start false, a data row and database handles, and fields for
 * one XML file. It also declares the DevExpress controls of the edit window. Two flags and one row
 * are exposed read-only through NewChargeCreated, LinkAbrechClicked and DataRowWaageUpdated, so
 * other code can read them but cannot assign them. Modified passes straight through to the base
 * class.
 */
using System.ComponentModel;
using System.Data;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;

using PELVIVEL.Base.Forms;
using PELVIVEL.Tools.SQL;
using PELVIVEL.Tools.SQL.Oracle;
using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// This class manages the edit windows for Gradings.
    /// </summary>
    public partial class frmStreifenEdit : frmBase
    {
        #region Members
        // device change notifications
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// Event codes that Windows passes in wParam with WM_DEVICECHANGE; 0x8000 announces a newly
        /// arrived device and 0x8004 a completed removal, with the query, failed-query and
        /// pending-removal codes numbered in sequence between them.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEQUERYREMOVE = 0x8001;
        private const int DBT_DEVICEQUERYREMOVEFAILED = 0x8002;
        private const int DBT_DEVICEREMOVEPENDING = 0x8003;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVICETYPESPECIFIC = 0x8005;
        private const int DBT_CUSTOMEVENT = 0x8006;
        /// <summary>
        /// Device type codes read from the dbch_devicetype field of the DEV_BROADCAST_HDR structure
        /// that lParam points to for arrival and removal events; for example, the value 2 marks a
        /// volume such as a drive letter.
        /// </summary>
        private const int DBT_DEVTYP_OEM = 0;
        private const int DBT_DEVTYP_DEVNODE = 1;
        private const int DBT_DEVTYP_VOLUME = 2;
        private const int DBT_DEVTYP_PORT = 3;
        private const int DBT_DEVTYP_NET = 4;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        private const int DBT_DEVTYP_HANDLE = 6;
        /// <summary>
        /// Bit flags of the dbcv_flags field in DEV_BROADCAST_VOLUME: 1 means the change concerns
        /// media in a drive and 2 a network volume; both may be set together, so test them with a
        /// bit mask rather than with equality.
        /// </summary>
        private const int DBTF_MEDIA = 1;
        private const int DBTF_NET = 2;

        /// <summary>
        /// Charge-update flag; it starts false, so a newly built form begins with no charge update
        /// pending.
        /// </summary>
        private bool updateCharge = false;

        // the data row
        private DataRow dr;

        /// <summary>Reference to the database instance.</summary>
        private PELVIVEL.Getreideaufkauf.Database.Instance dbInstance;

        /// <summary>
        /// Query object typed by the ISQLQuery interface rather than by a concrete class, so any
        /// implementation of that interface can be assigned; it has no initializer and holds null
        /// until set.
        /// </summary>
        private ISQLQuery qry;

        // are we abgerechnet ?
        private bool bAbgerechnet = false;

        // are we to split a charge ?
        private bool bSplit = false;

        // is the charge part of an already finalized charge
        private bool bChargeFix = false;

        // has a new charge been created ?
        private bool newChargeCreated = false;

        // did the user press the Abrechnung link ?
        private bool linkAbrechClicked = false;

        /// <summary>
        /// Row returned by DataRowWaageUpdated; it is initialized to null, so code that reads that
        /// property must allow for null.
        /// </summary>
        private System.Data.DataRow drWaageUpdated = null;

        // files
        string agroXmlFilename;
        /// <summary>
        /// Together with agroXmlFilename and agroXmlModified, this describes one XML file: its
        /// path, its parsed document and a change flag. None has an initializer, so the bool starts
        /// false and the two references start null.
        /// </summary>
        XmlDocument agroXmlDocument;
        bool agroXmlModified;

        #endregion

        #region Controls
        /// <summary>
        /// Control references of the window; as fields they are null until the controls are created
        /// and assigned, so code that touches them must not run before that.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.LabelControl lblArtAS;
        private DevExpress.XtraEditors.LookUpEdit lookUpArtAS;
        private DevExpress.XtraEditors.LabelControl lblArtHL;
        private DevExpress.XtraEditors.LookUpEdit lookUpArtHL;
        private DevExpress.XtraEditors.LabelControl lblArtFT;
        private DevExpress.XtraEditors.LookUpEdit lookUpArtFT;
        private DevExpress.XtraEditors.GroupControl grpPreis;
        private DevExpress.XtraEditors.LabelControl lblKunde;
        private DevExpress.XtraEditors.LookUpEdit lookUpKunde;
        private DevExpress.XtraEditors.MemoEdit edtAdr;
        private DevExpress.XtraEditors.LookUpEdit lookUpArtikel;
        private DevExpress.XtraEditors.LabelControl lblArtikel;
        private DevExpress.XtraEditors.TextEdit edtFTWert;
        private DevExpress.XtraEditors.TextEdit edtFTAb;
        private DevExpress.XtraEditors.TextEdit edtFTTr;
        private DevExpress.XtraEditors.LabelControl lblFTWert;
        private DevExpress.XtraEditors.LabelControl lblFTAb;
        private DevExpress.XtraEditors.LabelControl lblFTTr;
        private DevExpress.XtraEditors.LabelControl lblHLAb;
        private DevExpress.XtraEditors.LabelControl lblHLWert;
        private DevExpress.XtraEditors.TextEdit edtHLAb;
        private DevExpress.XtraEditors.TextEdit edtHLWert;
        private DevExpress.XtraEditors.LabelControl lblASAb;
        private DevExpress.XtraEditors.LabelControl lblASWert;
        private DevExpress.XtraEditors.TextEdit edtASAb;
        private DevExpress.XtraEditors.TextEdit edtASWert;
        private DevExpress.XtraEditors.LabelControl lblBrutto;
        private DevExpress.XtraEditors.TextEdit edtWaage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit edtWSNr;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit edtWSDate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit  edtAbfall;
        private DevExpress.XtraEditors.GroupControl grpLieferung;
        private DevExpress.XtraEditors.LabelControl lblRest;
        private DevExpress.XtraEditors.TextEdit edtBrutto;
        private DevExpress.XtraEditors.GroupControl grpGewicht;
        private DevExpress.XtraEditors.TextEdit edtGPreis;
        private DevExpress.XtraEditors.LabelControl lblGPreis;
        /// <summary>
        /// gridDataQT and gridDataZAP each pair a GridControl with its own GridView; column and
        /// display settings live on the view, not on the grid control.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridDataQT;
        private DevExpress.XtraGrid.Views.Grid.GridView  gridViewListQT;
        private DevExpress.XtraEditors.TextEdit edtFTAbKg;
        private DevExpress.XtraEditors.TextEdit edtASWertKg;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblFTAbProzent ;
        private DevExpress.XtraEditors.LabelControl lblNetto;
        private DevExpress.XtraEditors.TextEdit edtNetto;
        private DevExpress.XtraEditors.LabelControl lblRetour;
        private DevExpress.XtraEditors.TextEdit edtRetour;
        private DevExpress.XtraGrid.GridControl gridDataZAP;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewListZAP;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.GroupControl grpSilobuch;
        private DevExpress.XtraEditors.LookUpEdit lookUpSilo;
        private DevExpress.XtraEditors.LabelControl lblSilo;
        private DevExpress.XtraEditors.TextEdit edtChargeId;
        private DevExpress.XtraEditors.LabelControl lblCharge;
        private DevExpress.XtraEditors.TextEdit edtChargeNr;
        private DevExpress.XtraEditors.LabelControl lblChargeInfo;
        private DevExpress.XtraEditors.RadioGroup radioGrpEA;
        private DevExpress.XtraEditors.TextEdit edtSearchArtikel;
        private DevExpress.XtraEditors.TextEdit edtSearchKunde;
        private DevExpress.XtraEditors.LabelControl lblHinweis;
        private DevExpress.XtraEditors.LabelControl lblHLInfoKeineTabelle;
        private DevExpress.XtraEditors.TextEdit edtFTTrFaktor;
        private DevExpress.XtraEditors.LabelControl lblFTTrFaktor;
        private DevExpress.XtraEditors.LabelControl lblFTInfoKeineTabelle;
        private DevExpress.XtraEditors.LabelControl lblLager;
        private DevExpress.XtraEditors.SpinEdit spinLager;
        private DevExpress.XtraEditors.SimpleButton btnAgroXml;
        private DevExpress.XtraEditors.SimpleButton btnNassPreis;
        private DevExpress.XtraEditors.TextEdit edtTxt1;
        private DevExpress.XtraEditors.SimpleButton btnChargeQt;
        /// <summary>
        /// Container for the form's non-visual components, typed by the IContainer interface.
        /// </summary>
        private IContainer components;

        private DevExpress.XtraEditors.GroupControl grpArtAbr;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit edtAnzRech;
        // stop billing article when it is billed
        private DevExpress.XtraEditors.CheckEdit chkWsAbrechSperr;
        private DevExpress.XtraEditors.LabelControl lblAnmerkungen;
        private DevExpress.XtraEditors.TextEdit edtChargePosText;
        private DevExpress.XtraEditors.LabelControl lblChargePosText;
        #endregion // Controls

        /// <summary>
        /// Read-only view of newChargeCreated; with no setter, only this class can change the flag.
        /// </summary>
        public bool NewChargeCreated
        {
            get { return this.newChargeCreated; }
        }
        /// <summary>
        /// Read-only view of linkAbrechClicked; like NewChargeCreated, it has no setter, so callers
        /// can only read the flag.
        /// </summary>
        public bool LinkAbrechClicked
        {
            get { return this.linkAbrechClicked; }
        }

        /// <summary>
        /// Overrridden Modified flag from base class
        /// </summary>
        public override bool Modified
        {
            // Forwards to frmBase without adding logic, so reading and writing Modified through
            // this class behaves exactly as in the base class.
            get
            {
                return base.Modified;
            }
            set
            {
                base.Modified = value;
            }
        }


        /// <summary>
        /// Exposes drWaageUpdated read-only; the row reference itself is returned, so callers
        /// cannot replace the field but can still change the row's column values.
        /// </summary>
        public System.Data.DataRow DataRowWaageUpdated
        {
            get
            {
                return this.drWaageUpdated;
            }
        }
    }
}

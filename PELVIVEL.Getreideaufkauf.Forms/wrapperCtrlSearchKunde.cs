/*
 * Couples a text box with a lookup editor so that typed search text is resolved into the lookup's
 * value. Init must run first; it stores the database handle and both controls and attaches the
 * event handlers. Typing sets the modified flag, and leaving the box runs Search only while that
 * flag is set. Choosing a value in the lookup clears the text and the flag. Search fills the
 * lookup from the KUNDE search results.
 */
using System;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class wrapperCtrlSearchKunde
    {
        private Database.Instance dbInstance = null;
        private TextEdit edtCtrl = null;
        private LookUpEdit lookUpCtrl = null;
        bool searchModified = false;

        public bool SearchModified
        {
            get { return searchModified; }
            set { searchModified = value; }
        }

        public string SearchPattern
        {
            get
            {
                // Turns the wildcards into LIKE form and appends % only if none is present, so
                // "Mei*" gives "Mei%", "M?ier" gives "M_ier%", and empty text stays empty.
                string result = edtCtrl.Text.Replace(
                    "*", "%").Replace(
                    "?", "_");

                if (result.Length > 0 && !result.Contains("%"))
                    result = result + "%";

                return result;
            }
            set
            {
                edtCtrl.Text = value;
            }
        }

        public wrapperCtrlSearchKunde()
            : base()
        { }

        public void Init(Database.Instance dbInstance, TextEdit edt, LookUpEdit lookUp)
        {
            this.dbInstance = dbInstance;
            this.edtCtrl = edt;
            this.lookUpCtrl = lookUp;

            this.edtCtrl.SuperTip = new SuperToolTip();
            this.edtCtrl.SuperTip.Items.Add("Geben Sie einen Suchtext (z.B. Kundenname) ein.");

            this.edtCtrl.EnterMoveNextControl = true;
            this.edtCtrl.Leave += new EventHandler(edtCtrl_Leave);
            this.edtCtrl.TextChanged += new EventHandler(edtCtrl_TextChanged);
            this.lookUpCtrl.EditValueChanged += new EventHandler(lookUpCtrl_EditValueChanged);
        }

        void lookUpCtrl_EditValueChanged(object sender, EventArgs e)
        {
            // Setting Text can raise TextChanged, which sets the flag, so the flag is reset
            // afterwards.
            edtCtrl.Text = string.Empty;
            SearchModified = false;
        }

        void edtCtrl_TextChanged(object sender, EventArgs e)
        {
            SearchModified = true;
        }

        void edtCtrl_Leave(object sender, EventArgs e)
        {
            if (SearchModified)
                Search();
        }

        protected virtual void Search()
        {
            DataTable dt = Database.Tables.KUNDE.Search(dbInstance, SearchPattern, false);
            // With no rows the lookup is cleared; with one row it takes the first column; with
            // several a dialog lets the user pick, and cancelling leaves the value unchanged.
            if (dt.Rows.Count <= 0)
                lookUpCtrl.EditValue = DBNull.Value;

            if (dt.Rows.Count == 1)
                lookUpCtrl.EditValue = dt.Rows[0][0];

            if (dt.Rows.Count > 1)
            {
                frmKundeSelect FW = new frmKundeSelect(dt);
                if (FW.ShowDialog(edtCtrl.FindForm()) == DialogResult.OK && FW.CountSelectedRows > 0)
                    lookUpCtrl.EditValue = FW.GetSelectedDataRow(0)[0];
            }

            // Cleared so that leaving the box again does not repeat the search.
            SearchModified = false;
        }
    }
}

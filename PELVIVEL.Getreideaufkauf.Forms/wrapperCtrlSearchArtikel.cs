/*
 * Connects a free-text box to an article lookup box. Typing marks the search as modified. Leaving
 * the box then queries the article table with the typed pattern and sets the lookup to the
 * matching key: no match clears it, one match sets it, and several open a selection dialog.
 * Picking a value in the lookup clears the typed text and the flag. Init must run before any other
 * member, because it stores the controls and hooks up the handlers.
 */
using System;
using PELVIVEL.Getreideaufkauf.Database;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace PELVIVEL.Getreideaufkauf.Forms
{
    public class wrapperCtrlSearchArtikel
    {
        private Instance dbInstance;
        private LookUpEdit lookUpCtrl = null;
        private TextEdit edtCtrl = null;
        /// <summary>
        /// True once the user has typed; it is cleared after each search or lookup change.
        /// </summary>
        private bool searchModified = false;

        public bool SearchModified
        {
            get { return searchModified; }
            set { searchModified = value; }
        }

        public string SearchPattern
        {
            get 
            { 
                // Converts * and ? wildcards to LIKE-style % and _. A trailing % is appended only
                // when no % exists, so "Wei?en" becomes "Wei_en%" while "*korn" stays "%korn".
                // Empty text gives an empty pattern.
                string inputPattern = this.edtCtrl.Text.Replace("*", "%").Replace("?", "_");
                if(inputPattern.Length > 0 && !inputPattern.Contains("%"))
                {
                    inputPattern += "%";
                }

                return inputPattern; 
            }
            set { this.edtCtrl.Text = value; }
        }

        public wrapperCtrlSearchArtikel()
        {
        }

        public void Init(Instance dbInstance, TextEdit edt, LookUpEdit lookUp)
        {
            this.dbInstance = dbInstance;
            edtCtrl = edt;
            lookUpCtrl = lookUp;

            edtCtrl.SuperTip = new SuperToolTip();
            edtCtrl.SuperTip.Items.Add("Geben Sie einen Suchtext (z.B. Artikelbezeichnung) ein.");
            edtCtrl.EnterMoveNextControl = true;
            
            edtCtrl.Leave += new EventHandler(edtCtrl_Leave);
            edtCtrl.TextChanged += new EventHandler(edtCtrl_TextChanged);

            lookUpCtrl.EditValueChanged += new EventHandler(lookUpCtrl_EditValueChanged);
        }

        void lookUpCtrl_EditValueChanged(object sender, EventArgs e)
        {
            this.edtCtrl.Text = string.Empty;
            // Reset after the text is cleared, so a later leave does not search on the emptied
            // box.
            this.SearchModified = false;
        }

        void edtCtrl_TextChanged(object sender, EventArgs e)
        {
            this.SearchModified = true;
        }

        void edtCtrl_Leave(object sender, EventArgs e)
        {
            if(this.SearchModified)
            {
                this.Search();
            }
        }

        protected virtual void Search()
        {
            System.Data.DataTable artikelTable = PELVIVEL.Getreideaufkauf.Database.Tables.ARTIKEL.Search(dbInstance, SearchPattern, false);

            if(artikelTable.Rows.Count <= 0)
            {
                lookUpCtrl.EditValue = System.DBNull.Value;
            }

            if(artikelTable.Rows.Count == 1)
            {
                // Column 0 of the result row is taken as the lookup's key value.
                lookUpCtrl.EditValue = artikelTable.Rows[0][0];
            }

            if(artikelTable.Rows.Count > 1)
            {
                frmArtikelSelect selectForm = new frmArtikelSelect(artikelTable);
                // If the dialog is cancelled or nothing is selected, the lookup keeps its previous
                // value.
                if(selectForm.ShowDialog(this.edtCtrl.FindForm()) == System.Windows.Forms.DialogResult.OK && selectForm.CountSelectedRows > 0)
                {
                    this.lookUpCtrl.EditValue = selectForm.GetSelectedDataRow(0)[0];
                }
            }

            this.SearchModified = false;
        }
    }
}

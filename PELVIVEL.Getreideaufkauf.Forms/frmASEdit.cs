/*
 * Opens the shared position-table editor for one aspiration table row, passing its value rows,
 * writers for the header and position tables, and the column captions.
 */
using System.Data;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Aspirationstabelle (Besatz): Abzug je Wertebereich von..bis (AS_TAB with its AS_TAB_POS rows).
    /// </summary>
    public class frmASEdit : frmTabPosEdit
    {
        public frmASEdit(Instance dbInstance, DataRow dr)
        {
            Text = "Aspirationstabelle bearbeiten";
            // A new row has no key yet (DBNull), so positions are selected for id 0 instead.
            Init(dbInstance, dr, AS_TAB_POS.Select(dbInstance, dr[0] != System.DBNull.Value ? dr[0] : 0),
                AS_TAB.CreateWriter(dbInstance), AS_TAB_POS.CreateWriter(dbInstance), "MAP_AS_POS", "AS_TAB_ID", true, "von Wert", "bis Wert", "Abzug %");
        }
    }
}

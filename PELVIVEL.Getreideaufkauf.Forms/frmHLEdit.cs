/*
 * Edits one hektoliter table row with its position rows by handing the row, its selected
 * positions, both writers, the mapping name, key column and the two column captions to
 * frmTabPosEdit's Init.
 */
using System.Data;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Hektolitertabelle: Abzug ab dem jeweiligen Hektolitergewicht (HL_TAB with its HL_TAB_POS rows).
    /// </summary>
    public class frmHLEdit : frmTabPosEdit
    {
        public frmHLEdit(Instance dbInstance, DataRow dr)
        {
            Text = "Hektolitertabelle bearbeiten";
            // When the row's key dr[0] is DBNull, positions are selected with key 0 instead.
            Init(dbInstance, dr, HL_TAB_POS.Select(dbInstance, dr[0] != System.DBNull.Value ? dr[0] : 0),
                HL_TAB.CreateWriter(dbInstance), HL_TAB_POS.CreateWriter(dbInstance), "MAP_HL_POS", "HL_TAB_ID", false, "Hektolitergewicht", "Abzug %");
        }
    }
}

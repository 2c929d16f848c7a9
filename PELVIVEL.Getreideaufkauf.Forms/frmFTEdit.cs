using System.Data;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
namespace PELVIVEL.Getreideaufkauf.Forms
{
    /// <summary>
    /// Feuchtigkeitstabelle: Abzug und Trocknung ab der jeweiligen Feuchte (FT_TAB with its FT_TAB_POS rows).
    /// </summary>
    public class frmFTEdit : frmTabPosEdit
    {
        public frmFTEdit(Instance dbInstance, DataRow dr)
        {
            Text = "Feuchtigkeitstabelle bearbeiten";
            Init(dbInstance, dr, FT_TAB_POS.Select(dbInstance, dr[0] != System.DBNull.Value ? dr[0] : 0),
                FT_TAB.CreateWriter(dbInstance), FT_TAB_POS.CreateWriter(dbInstance), "MAP_FT_POS", "FT_TAB_ID", false, "Feuchte %", "Abzug %", "Trocknung");
        }
    }
}

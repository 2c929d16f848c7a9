/*
 * Supplies German texts for DevExpress editor captions, context menus and message box buttons by
 * overriding the localizer's lookup. Known ids map to fixed strings, and every other id falls back
 * to the base localizer. It takes effect only once an instance is assigned as the active
 * DevExpress editor localizer.
 */
using DevExpress.XtraEditors.Controls;

namespace PELVIVEL.Base.Forms
{
    /// <summary>
    /// Hilfsklasse zum lokalisieren der DevExpress Forms
    /// </summary>
    public class GermanLocalizer : Localizer
    {
        /// <summary>
        /// Lokalisiert die Bezeichner der DevExpress Editor Controls
        /// </summary>
        /// <param name="id">Bezeichner (Name)</param>
        /// <returns>Gibt die lokalisierte Zeichenkette zurück</returns>
        public override string GetLocalizedString(StringId id)
        {
            // The switch is the whole lookup. It keeps no state, so the same id always gives the
            // same text.
            switch (id)
            {
                //05 Cancel und NullValue
                case StringId.Cancel: return "Abbrechen";
                case StringId.CaptionError: return "Fehler";
                case StringId.DataEmpty: return "Keine Daten";
                case StringId.DateEditClear: return "Zurücksetzen";

                //05 Today Button
                case StringId.DateEditToday: return "Heute";

                //05 Validation und LookUp
                case StringId.InvalidValueText: return "Ungültige Eingabe";
                // An empty string makes a lookup editor without a value show nothing instead of a
                // placeholder.
                case StringId.LookUpEditValueIsNull: return "";
                case StringId.OK: return "Ok";

                //06 ContextMenu
                case StringId.TextEditMenuCut: return "Ausschneiden";
                case StringId.TextEditMenuCopy: return "Kopieren";
                case StringId.TextEditMenuPaste: return "Einfugen";
                case StringId.TextEditMenuDelete: return "Löschen";
                case StringId.TextEditMenuSelectAll: return "Alles auswählen";
                case StringId.TextEditMenuUndo: return "Rückgängig";

                //06 PictureEdit Menü
                case StringId.PictureEditMenuCut: return "Ausschneiden";
                case StringId.PictureEditMenuCopy: return "Kopieren";
                case StringId.PictureEditMenuPaste: return "Einfugen";
                case StringId.PictureEditMenuDelete: return "Löschen";
                case StringId.PictureEditMenuLoad: return "Laden";
                case StringId.PictureEditMenuSave: return "Speichern";

                //07 Dialogbuttons
                case StringId.XtraMessageBoxAbortButtonText: return "Abbruch";
                case StringId.XtraMessageBoxCancelButtonText: return "Abbrechen";
                case StringId.XtraMessageBoxIgnoreButtonText: return "Ignorieren";
                case StringId.XtraMessageBoxNoButtonText: return "Nein";
                case StringId.XtraMessageBoxOkButtonText: return "Ok";
                case StringId.XtraMessageBoxRetryButtonText: return "Wiederholen";
                case StringId.XtraMessageBoxYesButtonText: return "Ja";
                // Any id not listed above, including ones added in later DevExpress versions,
                // keeps the base localizer's text.
                default: return base.GetLocalizedString(id);
            }
        }
    }
    
}

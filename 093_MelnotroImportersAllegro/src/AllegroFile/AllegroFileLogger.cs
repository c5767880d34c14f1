/*
 * Declares enums for report detail, ordered from none to detailed, and for event, warning or error
 * kinds arising during load or import.
 */
using Melnotro.Dxp.DialogModel;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using RT_Importer;

namespace Melnotro.Importers.Allegro.AllegroFile
{
    public enum TDetailLevel
    {
        eNone,
        eBrief,
        eNormal,
        eFull,
        eDetailed
    }

    public enum TReportKind
    {
        eLoadEvent,
        eLoadWarning,
        eLoadError,
        eImportEvent,
        eImportWarning,
        eImportError
    }
}

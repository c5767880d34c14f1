/*
 * Carries a file format version and a template flag for import or export; the flag defaults to
 * false. Update lets this assembly reuse one instance with new values.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataImportExportEvent(TFileFormatVersion version, bool asTemplate = false) : SchDataEvent, ISchDataImportExportEvent
{
    private TFileFormatVersion version = version;
    private bool asTemplate = asTemplate;
    public TFileFormatVersion GetVersion()
    {
        return this.version;
    }

    public bool GetAsTemplate()
    {
        return asTemplate;
    }

    internal void Update(TFileFormatVersion version, bool asTemplate)
    {
        this.version = version;
        this.asTemplate = asTemplate;
    }
}

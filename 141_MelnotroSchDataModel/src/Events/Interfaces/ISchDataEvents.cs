/*
 * Declares the payload contracts for schematic data-model events. Each interface extends
 * ISchDataEvent and adds the values a receiver reads for one kind of event, such as a document, a
 * data object or object lists. Most members are getters. The creating, destroying,
 * clone-for-export and import/export events also declare a setter, so a receiver can put a
 * different data object into the event.
 */
using Melnotro.Sch.DataModel.Specializations;
using Melnotro.Sch.Interfaces.Enums.Electrical;
using Melnotro.Sch.Interfaces.Enums.Events;
using Melnotro.Sch.Interfaces.Enums.Parameters;
using Melnotro.Sch.Interfaces.Enums.PCBLink;
using Melnotro.Sch.Interfaces.Enums.Schematic;
using Melnotro.Sch.Interfaces.Enums.Simulation;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;
using RTPLCAGNOSTIC;

namespace Melnotro.Sch.DataModel.Events.Interfaces;

public interface ISchDataAddComponentSimImplementationEvent : ISchDataEvent
{
    ISchDataComponent GetComponent();
    string GetSimulationType();
    string GetSimulationModel();
    string GetSimulationFile();
    string GetSimulationPins();
    string GetSimulationNetlist();
    string GetSimulationDefaults();
}

public interface ISchDataAfterImportDocumentEvent : ISchDataEvent
{
    ISchDataObjectList GetAdditionalDataObjectList();
    ISchDataObjectList GetBaseDataObjectList();
    ISchDataDocument GetDocument();
}

public interface ISchDataDataObjectAlignEvent : ISchDataEvent
{
    ISchDataObject GetDataObject();
    ISchDataObject GetDataObjectOwner();
}

/// <summary>
/// Only the destination can be replaced here; the source is read-only. Unlike the creating and
/// destroying events, this setter's argument is not marked nullable.
/// </summary>
public interface ISchDataDataObjectCloneForExportEvent : ISchDataEvent
{
    ISchDataObject GetSourceDataObject();
    ISchDataObject GetDestinationDataObject();
    void SetDestinationDataObject(ISchDataObject argValue);
}

/// <summary>
/// The setter's argument is nullable, so null is a declared value a receiver may pass. Besides the
/// object, the event carries an int code and a TUnitSystem.
/// </summary>
public interface ISchDataDataObjectCreatingEvent : ISchDataEvent
{
    int GetBinCode();
    ISchDataObject GetDataObject();
    void SetDataObject(ISchDataObject? argValue);
    TUnitSystem GetUnitSystem();
}

public interface ISchDataDataObjectDestroyingEvent : ISchDataEvent
{
    ISchDataObject GetDataObject();
    void SetDataObject(ISchDataObject? argValue);
}

public interface ISchDataDataObjectImportExportEvent : ISchDataEvent
{
    ISchDataObject GetDataObject();
    void SetDataObject(ISchDataObject argValue);
    TUnitSystem GetUnitSystem();
    int GetMinorVersion();
}

public interface ISchDataFillAutoJunctionListEvent : ISchDataEvent
{
    ISchDataVertices GetList();
    ISchDataDocument GetDocumentObject();
}

public interface ISchDataImportExportEvent : ISchDataEvent
{
    TFileFormatVersion GetVersion();
    bool GetAsTemplate();
}

public interface ISchDataUpdateComponentListEvent : ISchDataEvent
{
    ISchDataDocument GetDocument();
    ISchDataObjectList GetComponentList();
}

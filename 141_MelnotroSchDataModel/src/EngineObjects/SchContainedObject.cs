/*
 * Base for engine objects that each wrap one schematic data object and reach their container,
 * handle and serialization through it. The constructor either adopts a supplied data object and
 * makes this object its owner, or has the data model create one for this object's id;
 * CreatedByDataObject records which path ran. HandleEvent sends import and export codes 1 to 4 to
 * four virtual hooks that subclasses override. The index an object held when it was removed from a
 * container is also kept here.
 */
using System;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Objects;
using SCHInterfaces;
using RT_SchDataModel;
using Rt_Schematic;
using NLog;

namespace Melnotro.Sch.DataModel.EngineObjects;

public abstract class SchContainedObject : IContainedObject, IDataObjectEventsProcessor, IDataObjectOwner
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    protected abstract void Init();

    /// <summary>
    /// True when the constructor was given a data object rather than creating one.
    /// </summary>
    protected bool CreatedByDataObject { get; }

    public SchDataObject DataObject { get; private set; }

    public SchContainer? Container => (SchContainer?)(DataObject.GetOwnerContainerOwner());

    /// <summary>
    /// -1 means no recorded index. SchContainer stores the position here when it removes the object
    /// and resets it to -1 when it adds the object.
    /// </summary>
    private int indexAtDeletion = -1;

    protected SchContainedObject(ISchDataObject? dataObject)
    {
        CreatedByDataObject = dataObject != null;
        if (dataObject == null)
        {
            // GetState_ObjectId is virtual, so this call reaches the subclass override before the
            // subclass constructor body has run. Overrides that return a constant still give the
            // subclass id.
            dataObject = (ISchDataObject?)SchDataModel.Instance.CreateDataModelObject((SchBasicContainer)(object)this, GetState_ObjectId());
        }
        else
        {
            // Points the adopted data object's owner at this wrapper. Containers map data objects
            // back to their wrappers through that owner.
            dataObject.SetOwner((ISch_BasicContainer)(object)(SchBasicContainer)this);
        }
        DataObject = dataObject as SchDataObject;
    }

    protected void SetDataObject(SchDataObject dataObject)
    {
        DataObject = dataObject;
    }

    protected void DestroySchObject()
    {
        if (Container != null && this is SCHInterfaces.IBasicContainer basicContainer)
        {
            Container.RemoveContainedObject(basicContainer);
        }
    }

    public virtual TObjectId GetState_ObjectId()
    {
        return TObjectId.eFirstObjectID;
    }

    public virtual string ExportToParameters()
    {
        try
        {
            // The serializer is finalized in the finally block even if export throws. Any
            // exception is logged, and the method then returns an empty string.
            ISchDataSerializer serializer = SchDataModel.Instance.GetSerializer(TSerializerType.eBuffer, string.Empty, 65280);
            try
            {
                serializer.StartStream("", "Parameters");
                // Writes this object's data object into the buffer stream named Parameters, using
                // the eSch6 file format.
                SchDataModel.Instance.GetFileFormat(TFileFormatVersion.eSch6, false).ExportToFile(serializer, DataObject);
                serializer.EndStream();
                return serializer.ExportToSingleString();
            }
            finally
            {
                serializer?.DoFinalize();
            }
        }
        catch (Exception ex)
        {
            Logger.Error("DataModel.EngineObjects.SchContainedObject");
            Logger.Error(ex);
        }
        return string.Empty;
    }

    public void CreateHandle()
    {
        DataObject.CreateHandle();
    }

    public void DestroyHandle()
    {
        DataObject.DestroyHandle();
    }

    public bool HandleNeeded()
    {
        return DataObject.HandleNeeded();
    }

    public virtual void SetState_Default(TUnitSystem unit)
    {
        SetState_Default(unit, isNewObject: false, byDataObject: false);
    }

    public virtual void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
    {
        // When defaults come from a data object, its loaded values are kept and only the deletion
        // index is reset.
        if (!byDataObject)
        {
            DataObject.SetDefault(unit);
        }

        indexAtDeletion = -1;
    }

    public void ApplyDataObject(TFileFormatVersion version)
    {
        HandleAfterImportEvent(new SchDataImportExportEvent(version, false));
    }

    public bool HandleEvent(int code, ISchDataEvent? schDataEvent)
    {
        // Only codes 1 to 4 are dispatched. Any other code, or an event that is not an
        // import/export event, returns false.
        if (code == 1 || code == 2 || code == 3 || code == 4)
        {
            return HandleImportExportEvent(code, schDataEvent);
        }
        return false;
    }

    public bool HandleImportExportEvent(int code, ISchDataEvent schDataEvent)
    {
        if (schDataEvent is ISchDataImportExportEvent exportEvent)
        {
            switch (code)
            {
            case 1:
                HandleBeforeExportEvent(exportEvent);
                break;
            case 2:
                HandleAfterExportEvent(exportEvent);
                break;
            case 3:
                HandleBeforeImportEvent(exportEvent);
                break;
            case 4:
                HandleAfterImportEvent(exportEvent);
                break;
            default:
                return false;
            }
            return true;
        }
        return false;
    }

    public virtual void HandleAfterExportEvent(ISchDataImportExportEvent schDataEvent)
    {
    }

    public virtual void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
    {
    }

    public virtual void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
    {
    }

    public virtual void HandleBeforeImportEvent(ISchDataImportExportEvent schDataEvent)
    {
    }

    public ISchDataObject? GetDataObject()
    {
        return DataObject;
    }

    public virtual int GetIndexAtDeletion()
    {
        return indexAtDeletion;
    }

    public virtual void SetIndexAtDeletion(int value)
    {
        indexAtDeletion = value;
    }

    public SchBasicContainer? TopMostContainer()
    {
        return (SchBasicContainer?)(DataObject.GetTopMostContainerOwner());
    }

    public bool IsInContainer()
    {
        return DataObject.GetInContainer();
    }
}

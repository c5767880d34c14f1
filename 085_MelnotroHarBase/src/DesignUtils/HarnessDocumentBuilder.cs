/*
 * Builds and then keeps up to date an in-memory harness document from data-object changes, through
 * a model builder that a subclass supplies. Build creates that builder once and runs one pass over
 * the whole document's objects. Later ProcessObjects calls apply each new ProcessAction as one
 * model-builder transaction. Deletions are filtered by object type only. Additions and updates
 * must also reach a document through their container chain, unless the document is in spatial
 * analysis. Every object that passes the filter has its id registered for auto-connection before
 * the subclass hook receives it.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Har.Base.DesignUtils;

public abstract class HarnessDocumentBuilder
{
    #region Abstract methods

    protected abstract HarnessDocumentModelBuilder CreateModelBuilder(string documentFilePath,
        Sch.Layer2Base.Interfaces.IIdGenerator idGenerator, Sch.Interfaces.Design.HarnessDocumentState documentState);

    protected abstract ProcessAction CreateWholeDocumentScopeProcessAction();

    protected abstract bool IsObjectTypeSupported(TObjectId dataObjectType);

    protected abstract void AddOrUpdateObject(ISchDataObject dataObject, TObjectId dataObjectType,
        Layer2Id dataObjectId, bool deleteExisting);

    protected abstract void DeleteObject(ISchDataObject dataObject, TObjectId dataObjectType, Layer2Id dataObjectId);

    #endregion

    #region Properties

    /// <summary>
    /// GetDocument and ProcessObjects both dereference this, so the public Build or the protected
    /// overload must run before either is called.
    /// </summary>
    protected HarnessDocumentModelBuilder ModelBuilder { get; private set; } = null!; // Assigned in Build method

    #endregion

    #region Initializing

    /// <summary>
    /// Only assigns the builder and runs no initial pass; the public Build then returns at once on
    /// any later call.
    /// </summary>
    protected void Build(HarnessDocumentModelBuilder modelBuilder) => ModelBuilder = modelBuilder;

    public void Build(string documentFilePath, Sch.Layer2Base.Interfaces.IIdGenerator idGenerator,
        Sch.Interfaces.Design.HarnessDocumentState documentState)
    {
        // A second Build call neither recreates the builder nor reprocesses objects, even if its
        // arguments differ.
        if (ModelBuilder is not null)
        {
            return;
        }

        ModelBuilder = CreateModelBuilder(documentFilePath, idGenerator, documentState);

        var processAction = CreateWholeDocumentScopeProcessAction();
        ProcessObjects(processAction);
    }

    #endregion

    #region Processing

    public Design.HarnessDocument GetDocument() => ModelBuilder.Document;

    public virtual void BeforeProcessObjects(ProcessAction processAction)
    {
    }

    /// <summary>
    /// Deletions run before updates and additions inside one transaction; the result is the changed
    /// flag that FinishTransaction reports.
    /// </summary>
    public bool ProcessObjects(ProcessAction processAction)
    {
        ModelBuilder.StartTransaction();

        foreach (var deletedObject in processAction.Deleted)
        {
            DeleteObject(deletedObject);
        }

        foreach (var updatedObject in processAction.Updated)
        {
            // Updated objects pass true so the subclass can replace what already exists, while
            // added objects pass false.
            AddOrUpdateObject(updatedObject, true);
        }

        foreach (var addedObject in processAction.Added)
        {
            AddOrUpdateObject(addedObject, false);
        }

        return ModelBuilder.FinishTransaction();
    }

    private void AddOrUpdateObject(ISchDataObject dataObject, bool deleteExisting)
    {
        var dataObjectType = dataObject.GetObjectID();
        if (!IsObjectTypeSupported(dataObjectType) || !ShouldObjectBeProcessed(dataObject))
        {
            return;
        }

        var dataObjectId = new Layer2Id(dataObject.GetUniqueId());
        // Registering before the hook puts the id in the set that FinishTransaction auto-connects,
        // even if the subclass hook changes nothing.
        ModelBuilder.RegisterAutoConnectObjectId(dataObjectId);
        AddOrUpdateObject(dataObject, dataObjectType, dataObjectId, deleteExisting);
    }

    private bool ShouldObjectBeProcessed(ISchDataObject? dataObject)
    {
        // When performing spatial analysis for the whole document, we process all of its objects
        // so they are preserved in components, and they can be used for resolving of single tokens
        if (InSpatialAnalysisContext())
        {
            return true;
        }

        // Walks up the owner chain: a pin whose component is in a container owned by the document
        // passes in two steps, while any link that is not in a container stops the walk with
        // false.
        while (dataObject is not null)
        {
            // Objects that are directly owned by a document are always processed
            if (dataObject is ISchDataHarnessDocument)
            {
                return true;
            }

            if (!dataObject.GetInContainer())
            {
                return false;
            }

            // A null owner ends the loop, and the object is then rejected.
            dataObject = dataObject.GetOwnerContainer();
        }

        // Processing objects outside of a document
        return false;
    }

    private bool InSpatialAnalysisContext()
        => GetDocument().State == Sch.Interfaces.Design.HarnessDocumentState.SpatialAnalysis;

    private void DeleteObject(ISchDataObject dataObject)
    {
        var dataObjectType = dataObject.GetObjectID();
        // Unlike additions, deletions skip the container check, so a supported object is removed
        // wherever it sits.
        if (!IsObjectTypeSupported(dataObjectType))
        {
            return;
        }

        var dataObjectId = new Layer2Id(dataObject.GetUniqueId());
        ModelBuilder.RegisterAutoConnectObjectId(dataObjectId);
        DeleteObject(dataObject, dataObjectType, dataObjectId);
    }

    /// <summary>
    /// When the object's owner is a harness component, the component is re-added with
    /// deleteExisting set and its id is registered for auto-connection.
    /// </summary>
    protected void UpdateOwnerComponent(ISchDataObject dataObject)
    {
        if (dataObject.GetOwnerContainer() is ISchDataHarnessComponent dataComponent)
        {
            var dataComponentId = new Layer2Id(((ISchDataObject)dataComponent).GetUniqueId());
            ModelBuilder.RegisterAutoConnectObjectId(dataComponentId);
            ModelBuilder.AddOrUpdateComponent(dataComponent, dataComponentId, true);
        }
    }

    #endregion
}

/*
 * Serves a harness layout drawing document. The constructor sets up highlighting, a mini viewer, a
 * lazily built ECO and client notification before preparing for drawing. Each placement command
 * hands a graphical view's object editor an object kind for interactive placement, and its
 * matching GetState method keeps the command enabled and visible. On save, embedded 3D model
 * references are first brought in line with the Embed3DModel feature setting, with one iterator
 * shared by the update and remove paths. The import command pushes wiring diagram changes into
 * this layout through the harness changes watcher.
 */
using Melnotro.Sch.DataModel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Har.Base;
using Melnotro.Har.Base.ECO;
using Melnotro.Har.Base.Utils;
using Melnotro.Har.LayoutDrawing.CrossProbe;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils.FootprintUtils;
using Melnotro.Sch.Interfaces.Compilation;
using DXP;
using NLog;
using RT_ProductFeatureInterfaces;
using RT_ClientServerInterface;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using RT_Workspace.Closeable;
using SCHInterfaces;

namespace Melnotro.Har.LayoutDrawing;

public class HarnessLayoutDrawingServerDocument : HarnessServerDocumentBase
{
    /// <summary>
    /// Wrapped in Lazy so the ECO object is built from the document only when GetECO first asks for
    /// it, not in the constructor.
    /// </summary>
    private Lazy<Melnotro.Har.LayoutDrawing.ECO.HarnessLayoutDrawingECO> ECO { get; }

    /// <summary>
    /// Receives exceptions caught while physical models are updated during save.
    /// </summary>
    private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

    public HarnessLayoutDrawingServerDocument(IServerModule serverModule,
                                              IHarnessChangesWatcher harnessChangesWatcher,
                                              IHarnessCoreHelper harnessHelper,
                                              Sch.Base.Settings.TemplatesHolder templatesHolder,
                                              string kind,
                                              string fileName,
                                              ECOMessagesManager ecoMessagesManager)
        : base(serverModule, harnessChangesWatcher, harnessHelper, templatesHolder, kind, fileName, TObjectId.eHarnessLayoutDrawing)
    {
        // The watcher is cast with 'as', so the highlighter receives null when the watcher does
        // not implement IHarnessExtendedDataProvider.
        Highlighter = new HarnessLayoutHighlighter(this, harnessHelper, harnessChangesWatcher as Sch.Interfaces.Compilation.IHarnessExtendedDataProvider);
        MiniViewerManager = new Sch.Base.Utils.ComWrapper<SCHInterfaces.IMiniViewerManager>(harnessHelper.CreateMiniViewerManager(SchDocument as ISch_Document) as SCHInterfaces.IMiniViewerManager);
        ECO = new Lazy<Melnotro.Har.LayoutDrawing.ECO.HarnessLayoutDrawingECO>(() => new Melnotro.Har.LayoutDrawing.ECO.HarnessLayoutDrawingECO(SchDocument, ecoMessagesManager));

        // The call is null-conditional, so no server is started when ResolveOptional yields no
        // IClient.
        IoCProvider.ResolveOptional<IClient>()?.StartServer("HarnessLayoutDrawing");

        SendDocumentCreatedNotification();

        PrepareForDrawing();
    }

    /// <summary>
    /// Compares the load format string exactly. Any other format, including an unknown one, reports
    /// the ASCII description.
    /// </summary>
    protected override string LoadFormatDescription =>
        SchDocument.GetState_LoadFormat().Equals("Advanced Schematic binary v5.0 (*.sch)") ? "Harness Layout Binary Version 5.0" : "Harness Layout ASCII Version 5.0";

    public override int GetLocalWindowKind()
    {
        return 4;
    }

    /// <summary>
    /// Only graphical views can place objects; any other view returns without doing anything. The
    /// created object comes back through the ref argument but is not used.
    /// </summary>
    public override void PlaceHarnessLayoutConnectionPoint(IServerDocumentView view, StringBuilder parameters)
    {
        if (view is not ISCH_GraphicalViewInterface graphicalView)
        {
            return;
        }

        IGraphicalObject createdObject = null;
        graphicalView.ObjectEditor().PlaceObject(TObjectId.eHarnessLayoutConnectionPoint, parameters, true, TPlacementMode.ePlacementMode_InteractiveEd,
            SchDocument, graphicalView, ref createdObject, null, 0);
    }

    /// <summary>
    /// Only enabled and visible are forced true; isChecked, caption and image stay as the caller
    /// passed them. The other GetState methods below follow the same rule.
    /// </summary>
    public override void GetState_PlaceHarnessLayoutConnectionPoint(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible,
        StringBuilder caption, StringBuilder image)
    {
        enabled = true;
        visible = true;
    }

    /// <summary>
    /// Same pattern as PlaceHarnessLayoutConnectionPoint, with the label object kind.
    /// </summary>
    public override void PlaceHarnessLayoutLabel(IServerDocumentView view, StringBuilder parameters)
    {
        if (view is not ISCH_GraphicalViewInterface graphicalView)
        {
            return;
        }

        IGraphicalObject createdObject = null;
        graphicalView.ObjectEditor().PlaceObject(TObjectId.eHarnessLayoutLabel, parameters, true, TPlacementMode.ePlacementMode_InteractiveEd,
            SchDocument, graphicalView, ref createdObject, null, 0);
    }

    public override void GetState_PlaceHarnessLayoutLabel(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible,
        StringBuilder caption, StringBuilder image)
    {
        enabled = true;
        visible = true;
    }

    public override void PlaceHarnessBundle(IServerDocumentView view, StringBuilder parameters)
    {
        if (view is not ISCH_GraphicalViewInterface graphicalView)
        {
            return;
        }

        IGraphicalObject createdObject = null;
        graphicalView.ObjectEditor().PlaceObject(TObjectId.eHarnessBundle, parameters, true, TPlacementMode.ePlacementMode_InteractiveEd,
            SchDocument, graphicalView, ref createdObject, null, 0);
    }

    public override void GetState_PlaceHarnessBundle(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible,
        StringBuilder caption, StringBuilder image)
    {
        enabled = true;
        visible = true;
    }

    /// <summary>
    /// Resolves the owning project from this document's name, and does nothing when no project is
    /// found. Otherwise the watcher receives the project's full path and this document's name.
    /// </summary>
    public override void ImportChangesFromWiringDiagram(IServerDocumentView view, StringBuilder parameters)
    {
        string documentName = SchDocument.GetState_DocumentName();
        var project = documentName.GetProjectByDocumentPath();

        if (project != null)
        {
            HarnessChangesWatcher.SynchroniseWiringDiagramToLayoutDrawing(project.DM_ProjectFullPath(), documentName);
        }
    }

    public override void GetState_ImportChangesFromWiringDiagram(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible,
        StringBuilder caption, StringBuilder image)
    {
        enabled = true;
        visible = true;
    }

    public override void Command_PlaceHarnessCovering(IServerDocumentView view, StringBuilder parameters)
    {
        if (view is not ISCH_GraphicalViewInterface graphicalView)
        {
            return;
        }

        IGraphicalObject createdObject = null;
        graphicalView.ObjectEditor().PlaceObject(TObjectId.eHarnessCovering, parameters, true, TPlacementMode.ePlacementMode_InteractiveEd,
            SchDocument, graphicalView, ref createdObject, null, 0);
    }

    public override void GetState_PlaceHarnessCovering(IServerDocumentView view, StringBuilder parameters, ref bool enabled, ref bool isChecked, ref bool visible,
        StringBuilder caption, StringBuilder image)
    {
        enabled = true;
        visible = true;
    }

    /// <summary>
    /// Runs before the base save, so the written file already reflects the Embed3DModel setting.
    /// When the setting is on, missing model files are filled in; when it is off, every model id
    /// and hash is cleared.
    /// </summary>
    protected override bool FileSave(string kind)
    {
        if (IoCProvider.Resolve<IHarnessDesignFeatures>().Embed3DModel())
        {
            UpdatePhysicalModels();
        }
        else
        {
            RemovePhysicalModels();
        }

        return base.FileSave(kind);
    }

    protected override IECO GetECO() => ECO.Value;

    /// <summary>
    /// Failures are logged and swallowed, so a problem fetching model files does not abort the
    /// save. The finally block closes the progress display either way.
    /// </summary>
    private void UpdatePhysicalModels()
    {
        try
        {
            // Materialised into a list so the progress count is known up front. Keeps parameters
            // whose model file id equals Guid.Empty, the same value RemovePhysicalModels writes.
            List<(ISchPhysicalModelsOwner, SchImageParameter)> imageParameters =
                CollectImageParametersWithOwners().Where(p => p.Item2.GetState_ModelFileId() == Guid.Empty).ToList();

            if (imageParameters.IsEmpty())
            {
                return;
            }

            DXP.Utils.PercentInit(Melnotro.Har.LayoutDrawing.Properties.Resources.Embedded3DModels_AddMissing, imageParameters.Count);
            foreach ((ISchPhysicalModelsOwner owner, SchImageParameter imageParameter) in imageParameters)
            {
                ISchHarnessComponent component = null;
                // For a connection point, the component is the associated part that matches the
                // image parameter's part id. Other owners are used directly if they are harness
                // components. Parameters with no resolvable component are skipped.
                if (owner is SchHarnessLayoutConnectionPoint connectionPoint)
                {
                    if (connectionPoint.GetAssociatedPartByUniqueId(imageParameter.GetState_AssociatedPartUniqueId()) is ISchHarnessComponent associatedPart)
                    {
                        component = associatedPart;
                    }
                }
                else
                {
                    component = owner as ISchHarnessComponent;
                }

                if (component != null)
                {
                    new FootprintRetriever(component).UpdateModelFile(imageParameter);
                    DXP.Utils.PercentUpdate();
                }
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
        finally
        {
            DXP.Utils.PercentFinish();
        }
    }

    /// <summary>
    /// Clears the model file id and the MCAD hash on every image parameter. A later save with the
    /// feature on will therefore pick all of them up again in UpdatePhysicalModels.
    /// </summary>
    private void RemovePhysicalModels()
    {
        foreach ((_, SchImageParameter schImage) in CollectImageParametersWithOwners())
        {
            schImage.SetState_ModelFileId(Guid.Empty);
            schImage.SetState_McadModelHash(string.Empty);
        }
    }

    /// <summary>
    /// Lazily yields each top-level layout component and connection point, paired with each of its
    /// direct image parameters, without looking into nested objects. Example: a connection point
    /// holding two image parameters yields two tuples with the same owner.
    /// </summary>
    private IEnumerable<(ISchPhysicalModelsOwner, SchImageParameter)> CollectImageParametersWithOwners()
    {
        ISchDocument document = SchDocument;
        TLookupDepth lookupDepth = TLookupDepth.eDontLookInto;
        HashSet<TObjectId> objectIds = new()
        {
            TObjectId.eHarnessLayoutComponent,
            TObjectId.eHarnessLayoutConnectionPoint
        };
        foreach (ISchPhysicalModelsOwner physicalModelOwner in SchIterator.GetObjects<ISchPhysicalModelsOwner>(document, lookupDepth, objectIds))
        {
            foreach (SchImageParameter schImage in SchIterator.GetObjects<SchImageParameter>((SCHInterfaces.IBasicContainer)physicalModelOwner, TLookupDepth.eDontLookInto, TObjectId.eImageParameter))
            {
                yield return (physicalModelOwner, schImage);
            }
        }
    }
}

/*
 * Brings a harness layout drawing in line with the project's wiring diagrams.
 * PrepareSynchronization must run first: it lists the wiring diagrams and indexes layout objects
 * by their wiring-origin id. It then walks compound wires, multipart components and every
 * placeable object of each diagram, queueing an add-or-update action for each object and its
 * connected wires. Finally it queues remove actions for indexed layout objects that no walk
 * reached. ExecuteSynchronization runs the queue between robot before- and after-saving
 * notifications and lets the actions recreate ids from the map filled by RegisterLayoutUniqueId.
 * It then shows the collected messages in the workspace messages panel. Visited sets keep any wire
 * or component from being queued twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Design;
using Melnotro.Har.Core.Synchronization.Actions;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Services;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Har.Core.Synchronization;

internal class WiringLayoutSynchronizer : IIdSynchronizer
{
    private HarnessProject Project { get; }

    private HarnessLayoutDrawing DestinationLayoutDrawing { get; }

    private SCHInterfaces.ISchHarnessLayoutDrawing DestinationSchLayoutDrawing { get; }
    
    private readonly List<HarnessWiringDiagram> wiringDiagrams = new();
    private readonly SynchronizationActions synchronizationActions = new();
    /// <summary>
    /// Filled by CollectLayoutObjects; if two layout objects share an origin id, the later one
    /// overwrites the earlier.
    /// </summary>
    private readonly Dictionary<Layer2Id, IHasWiringDiagramOrigin> wiringIdToLayoutObjects = new();
    /// <summary>
    /// Layout objects that matched a wiring object; any indexed object missing from this set at the
    /// end gets a remove action.
    /// </summary>
    private readonly HashSet<Layer2Id> visitedLayoutObjects = new();
    /// <summary>
    /// Components already covered by a multipart component; ProcessComponent skips them.
    /// </summary>
    private readonly HashSet<Layer2Id> visitedComponents = new();
    /// <summary>
    /// Wires already handled, including partial wires of compound wires, so those are never queued
    /// on their own.
    /// </summary>
    private readonly HashSet<Layer2Id> visitedWires = new();
    /// <summary>
    /// Wiring unique id to layout unique id, written by RegisterLayoutUniqueId and passed to each
    /// action's RecreateIds.
    /// </summary>
    private readonly Dictionary<string, string> wiringToLayoutIds = new();
    private readonly IRobotManager robotManager = IoCProvider.Resolve<IRobotManager>();
    private readonly SynchronizationObjectsComparator objectsComparator;
    /// <summary>
    /// One message per executed action; PopulateMessages sorts them and appends a summary.
    /// </summary>
    private readonly List<SynchronizationMessage> messages = new();

    public WiringLayoutSynchronizer(HarnessProject harnessProject, HarnessLayoutDrawing destinationLayoutDrawing, SCHInterfaces.ISchHarnessLayoutDrawing destinationSchLayoutDrawing)
    {
        Project = harnessProject;
        DestinationLayoutDrawing = destinationLayoutDrawing;
        DestinationSchLayoutDrawing = destinationSchLayoutDrawing;
        objectsComparator = new SynchronizationObjectsComparator(Project);
    }

    /// <summary>
    /// The order is required: action collection reads both the diagram list and the layout index
    /// built by the first two calls.
    /// </summary>
    public void PrepareSynchronization()
    {
        CollectWiringDiagrams();
        CollectLayoutObjects();
        CollectSynchronizationActions();
    }

    public void ExecuteSynchronization()
    {
        // Ids are recreated in a second pass after every action has run, so the id map holds all
        // registrations made during execution.
        InvokeUpdateProcess(() =>
        {
            synchronizationActions.ForEach(a =>
            {
                a.Execute();
                messages.Add(a.SynchronizationMessage.WithOwnerDocument(wiringDiagrams));
            });

            synchronizationActions.ForEach(a => a.RecreateIds(wiringToLayoutIds));
        }); 
        
        PopulateMessages();
        // Emptying the queue means a repeat call without a new PrepareSynchronization executes no
        // action.
        synchronizationActions.Clear();
    }

    public void RegisterLayoutUniqueId(string wiringId, string layoutId)
    {
        // Empty ids are ignored; registering the same wiring id again replaces its layout id.
        if (string.IsNullOrEmpty(wiringId) || string.IsNullOrEmpty(layoutId))
        {
            return;
        }

        wiringToLayoutIds[wiringId] = layoutId;
    }
    
    private void CollectWiringDiagrams()
    {
        foreach (var document in Project.Documents.Values)
        {
            if (document is HarnessWiringDiagram wiringDiagram)
            {
                wiringDiagrams.Add(wiringDiagram);
            }
        }
    }

    private void CollectLayoutObjects()
    {
        // Both canvas placeable objects and non-canvas core objects can carry a wiring origin, so
        // both sets are indexed.
        var allObjects =
            DestinationLayoutDrawing.GetPlaceableObjectsByType<IHasWiringDiagramOrigin>()
                .Concat(DestinationLayoutDrawing.GetCoreNonCanvasObjectsByType<IHasWiringDiagramOrigin>());
        
        foreach (var obj in allObjects)
        {
            // Objects with an empty origin are never indexed, so they are never matched or
            // removed.
            if (obj.WiringDiagramOriginId != Layer2Id.Empty)
            {
                wiringIdToLayoutObjects[obj.WiringDiagramOriginId] = obj;
            }
        }
    }

    private void CollectSynchronizationActions()
    {
        // Compound wires and multipart components go first so their partial wires and member
        // components are marked visited before the per-diagram walk reaches them.
        foreach (var compoundWire in Project.PartialWiresCollector.GetCompoundWires())
        {
            ProcessCompoundWire(compoundWire);
        }
        
        foreach (var multipartComponent in Project.MultipartComponentCollector.GetMultipartComponents())
        {
            ProcessMultipartComponent(multipartComponent);
        }
        
        foreach (var wiringDocument in wiringDiagrams)
        {
            foreach (var wiringObject in wiringDocument.GetPlaceableObjects())
            {
                // Wires are not matched here; they are reached only through the connected-wire
                // lists of these objects.
                switch (wiringObject)
                {
                    case HarnessComponent wiringComponent:
                        ProcessComponent(wiringComponent);
                        break;
                    case HarnessSplice wiringSplice:
                        ProcessSplice(wiringSplice);
                        break;
                    case HarnessNoConnect wiringNoConnect:
                        ProcessNoConnect(wiringNoConnect);
                        break;
                    case HarnessShield wiringShield: 
                        ProcessShield(wiringShield);
                        break;
                    case HarnessTwist wiringTwist:
                        ProcessTwist(wiringTwist);
                        break;
                    case HarnessCable wiringCable:
                        ProcessCable(wiringCable);
                        break;
                }
            }
        }
        
        // Removals are decided last, once every wiring object has had the chance to mark its
        // layout object visited.
        ProcessRemovedObjects();
    }

    private void ProcessMultipartComponent(HarnessMultipartComponent multipartComponent)
    {
        multipartComponent.ComponentsIds.ForEach(componentId => { visitedComponents.Add(componentId); });
        
        ProcessObject(multipartComponent, () =>
        {
            // A pin's owner's owner is taken as the document in which that pin's wire ids are
            // looked up.
            multipartComponent.Pins.ForEach(p => { ProcessWires(p.ConnectedWiresIds, p.OwnerObject.OwnerObject as HarnessDocument); });
        });
    }
    
    private void ProcessCompoundWire(HarnessCompoundWire compoundWire)
    {
        compoundWire.PartialWiresIds.ForEach(partialWireId => { visitedWires.Add(partialWireId); });
        ProcessObject(compoundWire);
    }
    
    private void ProcessComponent(HarnessComponent wiringComponent)
    {
        if (visitedComponents.Contains(wiringComponent.Id))
        {
            return;
        }
        
        ProcessObject(wiringComponent, () =>
        {
            wiringComponent.Pins.ForEach(p => { ProcessWires(p.ConnectedWiresIds, wiringComponent.OwnerObject as HarnessDocument); });
        });
    }
    
    private void ProcessSplice(HarnessSplice wiringSplice)
    {
        ProcessObject(wiringSplice, () =>
        {
            ProcessWires(wiringSplice.ConnectedWiresIds, wiringSplice.OwnerObject as HarnessDocument);
        });
    }

    private void ProcessNoConnect(HarnessNoConnect wiringNoConnect)
    {
        ProcessObject(wiringNoConnect, () =>
        {
            ProcessWires(wiringNoConnect.ConnectedWiresIds, wiringNoConnect.OwnerObject as HarnessDocument);
        });
    }
    
    private void ProcessShield(HarnessShield wiringShield)
    {
        ProcessObject(wiringShield, () =>
        {
            ProcessWires(wiringShield.ConnectedWiresIds, wiringShield.OwnerObject as HarnessDocument);
        });
    }

    private void ProcessTwist(HarnessTwist wiringTwist)
    {
        ProcessObject(wiringTwist, () =>
        {
            ProcessWires(wiringTwist.ConnectedWiresIds, wiringTwist.OwnerObject as HarnessDocument);
        });
    }

    private void ProcessCable(HarnessCable wiringCable)
    {
        ProcessObject(wiringCable, () =>
        {
            ProcessWires(wiringCable.ConnectedWiresIds, wiringCable.OwnerObject as HarnessDocument);
        });
    }
    
    /// <summary>
    /// With no owner document, no wire is looked up. A wire id is marked visited even if it is not
    /// found or not valid, so a second endpoint never retries it.
    /// </summary>
    private void ProcessWires(IReadOnlyList<Layer2Id> connectedWiresIds, HarnessDocument? ownerDocument)
    {
        if (ownerDocument is null)
        {
            return;
        }
        
        foreach (var connectedWireId in connectedWiresIds)
        {
            if (!visitedWires.Contains(connectedWireId))
            {
                visitedWires.Add(connectedWireId);
                
                // Only a HarnessWire in this document with both ends connected gets an action.
                if (ownerDocument.GetPlaceableObject(connectedWireId) is HarnessWire { } wiringWire && IsWireValidForAnalyze(wiringWire))
                {
                    ProcessObject(wiringWire);
                }
            }
        }
    }
    
    /// <summary>
    /// When no layout object matches, the factory receives null. The layout object is marked
    /// visited only after its wires are processed.
    /// </summary>
    private void ProcessObject(PlaceableObject wiringObject, Action? processWiresAction = null)
    {
        var layoutObject = GetLayoutObject(wiringObject.Id);
        AddAddOrUpdateSynchronizationAction(CreateAddOrUpdateSynchronizationAction(wiringObject, layoutObject));
            
        processWiresAction?.Invoke();
        
        if (layoutObject is IdentifiableObject idLayoutObject)
        {
            visitedLayoutObjects.Add(idLayoutObject.Id);
        }
    }

    /// <summary>
    /// Only IdentifiableObject layout objects can be checked against the visited set; others are
    /// never removed.
    /// </summary>
    private void ProcessRemovedObjects()
    {
        foreach (var layoutObject in wiringIdToLayoutObjects.Values)
        {
            if (layoutObject is IdentifiableObject { } idLayoutObject && !visitedLayoutObjects.Contains(idLayoutObject.Id))
            {
                AddRemoveSynchronizationAction(CreateRemoveSynchronizationAction(layoutObject));
            }
        }
    }
    
    private IHasWiringDiagramOrigin? GetLayoutObject(Layer2Id wiringId)
    {
        wiringIdToLayoutObjects.TryGetValue(wiringId, out IHasWiringDiagramOrigin? result);
        return result;
    }

    /// <summary>
    /// The factory can return null, and a null action is dropped rather than queued.
    /// </summary>
    private void AddRemoveSynchronizationAction(HarnessSynchronizationActionBase? action)
    {
        if (action is not null)
        {
            synchronizationActions.AddSynchronizationRemoveAction(action);
        }
    }
        
    private void AddAddOrUpdateSynchronizationAction(HarnessSynchronizationActionBase? action)
    {
        if (action is not null)
        {
            synchronizationActions.AddSynchronizationAddOrUpdateAction(action);
        }
    }
    
    private HarnessSynchronizationActionBase? CreateAddOrUpdateSynchronizationAction(PlaceableObject wiringObject, IHasWiringDiagramOrigin? layoutObject) 
        => ActionsFactory.CreateAddOrUpdateSynchronizationAction(wiringObject, layoutObject, DestinationSchLayoutDrawing, this, objectsComparator.CompareObjects);
    
    private HarnessSynchronizationActionBase? CreateRemoveSynchronizationAction(IHasWiringDiagramOrigin layoutObject) 
        => ActionsFactory.CreateRemoveSynchronizationAction(layoutObject, this);

    /// <summary>
    /// A wire counts only when both end vertices name a connected object, meaning both id strings
    /// are non-empty.
    /// </summary>
    private bool IsWireValidForAnalyze(HarnessWire harnessWire) =>
        harnessWire.DataObject.EndVertex1ConnectedObjectUniqueId.Length != 0 &&
        harnessWire.DataObject.EndVertex2ConnectedObjectUniqueId.Length != 0;

    private void PopulateMessages()
    {
        // No messages means no action ran, hence "up to date". The summary is appended after
        // sorting so it always comes last.
        string summaryMessage = messages.Count == 0 ? "All objects are up to date" : "Synchronization finished successfully";
        messages.Sort();
        messages.Add(new SynchronizationMessage(summaryMessage, string.Empty));

        IWorkspace workspace = IoCProvider.ResolveOptional<IWorkspace>();
        using ComWrapperExt<IDXPMessagesManager> dxpMessagesManager = new (workspace.DM_MessagesManager(), workspace, false);
        // EndUpdate in the finally block closes this batch even if adding messages throws.
        dxpMessagesManager.Value.BeginUpdate();

        try
        {
            // Earlier messages are cleared, so the panel shows only this run.
            dxpMessagesManager.Value.ClearMessages();
            string sourceDocumentName = PathHelper.GetFileName(DestinationLayoutDrawing.FilePath);
            // Every message uses the same "no report" image index.
            int infoImageIndex = RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[TErrorLevel.eErrorLevelNoReport];

            foreach (var message in messages)
            {
                dxpMessagesManager.Value.AddMessage(
                    "[Info]",
                    message.Message,
                    "Wiring to Layout Synchronization",
                    sourceDocumentName,
                    "WorkspaceManager:View",
                    message.CrossProbe,
                    infoImageIndex,
                    false,
                    null,
                    null);
            }
    
            IWorkspace? messagesView = IoCProvider.ResolveOptional<IWorkspace>();
            messagesView?.DM_ShowMessageView();
        }
        finally
        {
            dxpMessagesManager.Value.EndUpdate();
        }
    }

    /// <summary>
    /// The after-saving notification and the redraw sit in finally, so they happen even when an
    /// action throws.
    /// </summary>
    private void InvokeUpdateProcess(Action action)
    {
        try
        {
            robotManager.SendMessage(DestinationSchLayoutDrawing, IntPtr.Zero, (ushort)TheRobotConsts.RobotMoveToMessages.move_BeforeSavingDocument, null);
            action.Invoke();
        }
        finally
        {
            robotManager.SendMessage(DestinationSchLayoutDrawing, IntPtr.Zero, (ushort)TheRobotConsts.RobotMoveToMessages.move_AfterSavingDocument, null);
            DestinationSchLayoutDrawing.GraphicallyInvalidate();
        }
    }
}

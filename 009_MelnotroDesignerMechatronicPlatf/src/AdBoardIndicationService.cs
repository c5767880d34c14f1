/*
 * Turns design changes into visual indicators on the open PCB board: each change is resolved to
 * its old and new board objects, dispatched on change type and then object type, and rendered as a
 * blinking, moving or added primitive wrapped in an IChangeIndicationItem. The board-data entry
 * point checks that both design snapshots are board data and that a board is open, computes one
 * coordinate offset from the new design, and passes it down to the per-object builders, which add
 * it to design coordinates. The only shared state is the imported services and two indication
 * materials, one for removed objects and one for everything else. Most builders return null when
 * an object, live component or 3D model cannot be found, so null means no indicator; the
 * preview-mode hooks do nothing.
 */
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Core;
using Melnotro.Designer.Mechatronic.Platform.Board;
using Melnotro.Designer.Mechatronic.Platform.Helper;
using Melnotro.Melmedex.Collaboration.Contracts.Dxp.Component;
using EDP;
using PCB;
using TObjectId = RT_PCB.TObjectId;

namespace Melnotro.Designer.Mechatronic.Platform;

/// <summary>
/// Exported through MEF as an IBoardIndicationService; SupportsApplication limits which host
/// actually uses it.
/// </summary>
[Export(typeof(IBoardIndicationService))]
internal class AdBoardIndicationService : IBoardIndicationService, IApplicationSpecific
{
    /// <summary>
    /// The three imported services are filled in by MEF composition, so the builders that use them
    /// only work on a composed instance.
    /// </summary>
    [Import]
    private IMeasurementUnitsService measurementUnitsService;

    [Import]
    private IBoardGeometryService boardGeometryService;

    [Import]
    private IErrorHandlingService errorHandlingService;

    /// <summary>
    /// Material for added, highlighted and moved objects: half transparent at normal scale.
    /// </summary>
    private IndicationMaterial commonIndicationMaterial = new () { Transparency = 0.5, Color = 0x00FF00FF, Scale = 1 };
    /// <summary>
    /// Material for removed objects, drawn at 1.1 scale instead of 1 and with its own colour value.
    /// </summary>
    private IndicationMaterial removeIndicationMaterial = new () { Transparency = 0.5, Color = 0x00FF44FF, Scale = 1.1 };


    /// <summary>
    /// This implementation answers only for the Melnotro host; other hosts are expected to resolve
    /// a different IBoardIndicationService.
    /// </summary>
    public bool SupportsApplication(HostingApplicationType application)
    {
        return application == HostingApplicationType.Melnotro;
    }

    /// <summary>
    /// Returns no indicator for any change; indicators come only from CreateIndicationItemForObject
    /// and CreateMelmedexIndicationItemForObject.
    /// </summary>
    public IChangeIndicationItem CreateIndicationItem(IndicationContext dataContext, DesignChangeItem change)
    {
        return null;
    }

    public IChangeIndicationItem CreateIndicationItemForObject(IndicationContext dataContext, BoardObject boardObject, DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
    {
        // Both snapshots must be board design data; any other design kind gives no indicator.
        if (dataContext.CurrentDesignData is not BoardDesignData currentBoard || dataContext.NewDesignData is not BoardDesignData newBoard)
        {
            return null;
        }

        // Indicator primitives are bound to the board that is open in the host, so without one
        // nothing can be drawn.
        var board = AdBoardUtil.GetCurrentBoard();
        if (board == null)
        {
            return null;
        }

        // The builders add this offset to design coordinates; for example, a hole at X = 1000 with
        // a translation X of -200 is drawn at X = 800.
        var translation = AdBoardUtil.GetTranslationofMinimumBoardPointToZeroOrigin(newBoard, measurementUnitsService, boardGeometryService);

        // Lookups in the new design use the designator of the change's new object when it has one,
        // falling back to the passed object's designator.
        string designator = changeItem.NewObject is BoardObject newChangedObject 
            ? newChangedObject.Designator 
            : boardObject?.Designator;

        switch (changeItem.ChangeType)
        {
            case DataChangeType.BoardOutlineChanged:
                return CreateIndicationItemForBoardOutline(board, translation, newBoard);
            case DataChangeType.Modified:
                // Holes are found by designator plus UniqueID; every other object type is found by
                // designator alone with a null id.
                string uniqueId = null;
                if (boardObject is BoardHole bh)
                {
                    uniqueId = bh.UniqueID;
                }
                // boardObject is dereferenced here, so a Modified change needs a non-null
                // boardObject.
                var oldBoardObject = currentBoard.GetBoardObjectByDesignator(boardObject.Designator, uniqueId);
                if (oldBoardObject == null) return null;
                uniqueId = null;
                // On the new side the hole id is passed only when it is non-empty; an empty id
                // becomes null.
                if (boardObject is BoardHole bhNew && !string.IsNullOrEmpty(bhNew.UniqueID))
                {
                    uniqueId = bhNew.UniqueID;
                }
                // Uses the new-side designator, so the old and new lookups can use different
                // designators for the same object.
                var newBoardObject = newBoard.GetBoardObjectByDesignator(designator, uniqueId);
                if (newBoardObject == null) return null;

                return CreatePlacementChangeIndicationItem(board, translation, oldBoardObject, newBoardObject, serverSettingsCache);
            case DataChangeType.Added:
                string uniqueId2 = null;
                if (boardObject is BoardHole bh2)
                {
                    uniqueId2 = bh2.UniqueID;
                }
                // boardObject may be null for added objects; when the new design has no match, the
                // object carried by the change item is used instead.
                var newBoardObject2 = newBoard.GetBoardObjectByDesignator(boardObject?.Designator, uniqueId2);
                newBoardObject2 ??= changeItem.BoardObject;
                if (newBoardObject2 == null) return null;
                return CreateIndicationItemForAddedChange(board, translation, newBoardObject2, serverSettingsCache);
            case DataChangeType.Removed:
                string uniqueId3 = null;
                if (boardObject is BoardHole bh3)
                {
                    uniqueId3 = bh3.UniqueID;
                }
                // A removed object is looked up in the current design, since the new design no
                // longer contains it, with the same fallback to the change item's object.
                var oldBoardObject2 = currentBoard.GetBoardObjectByDesignator(boardObject?.Designator, uniqueId3);
                oldBoardObject2 ??= changeItem.BoardObject;
                if (oldBoardObject2 == null) return null;
                return CreateIndicationItemForRemovedChange(board, translation, oldBoardObject2);
            case DataChangeType.Highlighted:
                // Highlighting re-reads the object from the new design by designator and UniqueID,
                // so only objects still present there get an indicator.
                if (boardObject.ObjectType == BoardObjectType.Hole)
                {
                    var holeId = (boardObject as BoardHole).UniqueID;
                    var hole = newBoard.GetBoardObjectByDesignator(designator, holeId) as BoardHole;
                    if (hole != null)
                    {
                        return CreateBlinkingPad(board, hole, translation, commonIndicationMaterial);
                    }
                    return null;
                }
                else if (boardObject.ObjectType == BoardObjectType.Cutout)
                {
                    var cutoutId = (boardObject as BoardCutout).UniqueID;
                    var cutout = newBoard.GetBoardObjectByDesignator(designator, cutoutId) as BoardCutout;
                    if (cutout != null)
                    {
                        return CreateBlinkingCutout(board, cutout, translation, commonIndicationMaterial);
                    }
                    return null;
                }
                else if (boardObject.ObjectType == BoardObjectType.BoardArea)
                {
                    var areaId = (boardObject as BoardArea).UniqueID;
                    var keepout = newBoard.GetBoardObjectByDesignator(designator, areaId) as BoardArea;
                    if (keepout != null)
                    {
                        return CreateBlinkingBoardArea(board, keepout, translation, commonIndicationMaterial);
                    }
                    return null;
                }
                else if (boardObject.ObjectType == BoardObjectType.Component)
                {
                    // Components are looked up by designator; the hole check only supplies an id
                    // when boardObject is a BoardHole.
                    string uniqueId6 = null;
                    if (boardObject is BoardHole bh6)
                    {
                        uniqueId6 = bh6.UniqueID;
                    }
                    var newBoardObject6 = newBoard.GetBoardObjectByDesignator(boardObject.Designator, uniqueId6);
                    if (newBoardObject6 == null)
                    {
                        return null;
                    }

                    BoardComponent boardComponent = newBoardObject6 as BoardComponent;
                    if (boardComponent != null)
                    {
                        var oldBoardComponent = boardObject as BoardComponent;
                        // Only free 3D bodies are highlighted, with the latest model forced; a
                        // component that is not a free body gives no indicator.
                        if (oldBoardComponent != null && oldBoardComponent.IsFree3DBody)
                        {
                            return CreateBlinkingFreeBody(board, boardComponent, commonIndicationMaterial, true);
                        }
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Works on comparison objects instead of board design data, rebuilding minimal BoardComponents
    /// from their location and rotation.
    /// </summary>
    public IChangeIndicationItem CreateMelmedexIndicationItemForObject(DesignChangeItem changeItem, ServerSettingsLazyCache serverSettingsCache)
    {
        var oldCmpObject = changeItem.OldObject as RT_Comparison.Interfaces.ICMP_Object;
        var newCmpObject = changeItem.NewObject as RT_Comparison.Interfaces.ICMP_Object;
        // Both objects must report the same kind and the new one must be "Component"; if both are
        // null, the kinds match but the second test still returns null.
        if (oldCmpObject?.GetObjectKind() != newCmpObject?.GetObjectKind() 
            || newCmpObject?.GetObjectKind() != "Component")
        {
            return null;
        }

        if (changeItem.OldObject is not RT_Comparison.Interfaces.ICMP_Component currentComponent || changeItem.NewObject is not RT_Comparison.Interfaces.ICMP_Component newComponent)
        {
            return null;
        }

        var board = AdBoardUtil.GetCurrentBoard();
        if (board == null)
        {
            return null;
        }

        // The offset stays at zero because these locations come straight from the comparison data,
        // converted from metric units, without any origin shift.
        BoardPoint translation = default;

        var currentBoardLocation = currentComponent.GetLocation();
        // Metric X and Y are converted to board coordinates and truncated to int; Z is set to 0.
        BoardObject currentObject = new BoardComponent()
        {
            Location = new BoardPoint(
                (int)measurementUnitsService.UnitToCoord(BoardUnitType.Metric, currentBoardLocation.X),
                (int)measurementUnitsService.UnitToCoord(BoardUnitType.Metric, currentBoardLocation.Y)
                , 0),
            Rotation = currentComponent.GetRotation(),
        };

        var newBoardLocation = newComponent.GetLocation();
        BoardObject newObject = new BoardComponent()
        {
            Location = new BoardPoint(
                (int)measurementUnitsService.UnitToCoord(BoardUnitType.Metric, newBoardLocation.X),
                (int)measurementUnitsService.UnitToCoord(BoardUnitType.Metric, newBoardLocation.Y)
                , 0),
            Rotation = newComponent.GetRotation(),
        };

        switch (changeItem.ChangeType)
        {
            // Only moves are shown. The old component gets the live PCB component found by the
            // change's UniqueID, because CreateMovingComponent replicates that instance and
            // returns null when there is none.
            case DataChangeType.Moved:
                var pcbChildComponent = AdBoardUtil.TryGetPcbComponentByUniqueId(board, changeItem.UniqueID);
                (currentObject as BoardComponent).Component = PcbComponentProxy.FromInstance(pcbChildComponent);
                return CreatePlacementChangeIndicationItem(board, translation, currentObject, newObject, serverSettingsCache);
            default:
                return null;
        }        
    }

    /// <summary>
    /// Dispatches on the old object's type and casts the new object to the same type, so both must
    /// be of one kind; cutouts and board areas get no moving indicator.
    /// </summary>
    private IChangeIndicationItem CreatePlacementChangeIndicationItem(IPCB_Board board, BoardPoint boardTranslation,
        BoardObject currentObject, BoardObject newObject, ServerSettingsLazyCache serverSettingsCache)
    {
        switch (currentObject.ObjectType)
        {
            case BoardObjectType.Component:
                var oldComponent = currentObject as BoardComponent;
                var newComponent = newObject as BoardComponent;
                if (oldComponent.IsFree3DBody == false)
                {
                    return CreateMovingComponent(board, boardTranslation, oldComponent, newComponent, serverSettingsCache);
                }
                else
                {
                    return CreateMovingFreeBody(board, boardTranslation, oldComponent, newComponent);
                }
            case BoardObjectType.Hole:
                var oldHole = currentObject as BoardHole;
                var newHole = newObject as BoardHole;
                return CreateMovingPad(board, boardTranslation, oldHole, newHole);
        }

        return null;
    }

    /// <summary>
    /// Removed objects are drawn with removeIndicationMaterial.
    /// </summary>
    private IChangeIndicationItem CreateIndicationItemForRemovedChange(IPCB_Board board, BoardPoint boardTranslation, BoardObject currentObject)
    {
        switch (currentObject.ObjectType)
        {
            case BoardObjectType.Hole:
                return CreateBlinkingPad(board, currentObject as BoardHole, boardTranslation, removeIndicationMaterial);
            case BoardObjectType.Cutout:
                return CreateBlinkingCutout(board, currentObject as BoardCutout, boardTranslation, removeIndicationMaterial);
            case BoardObjectType.BoardArea:
                return CreateBlinkingBoardArea(board, currentObject as BoardArea, boardTranslation, removeIndicationMaterial);
            case BoardObjectType.Component:
                // The translated clone is read only for IsFree3DBody; both builders below receive
                // currentObject itself.
                BoardComponent boardComponentTranslated = currentObject.Clone() as BoardComponent;
                boardComponentTranslated.Location = BoardPoint.Translate(boardComponentTranslated.Location, boardTranslation.X, boardTranslation.Y);
                if (boardComponentTranslated.IsFree3DBody == false)
                {
                    return CreateBlinkingComponent(board, currentObject as BoardComponent, removeIndicationMaterial);
                }
                else
                {
                    return CreateBlinkingFreeBody(board, currentObject as BoardComponent, removeIndicationMaterial, false);
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Imports a component from its footprint pattern and sets its ids from the board component and
    /// server settings before wrapping it; a failed import gives null.
    /// </summary>
    private IChangeIndicationItem CreateBlinkingComponentFromPattern(IPCB_Board board, BoardComponent boardComponent, IndicationMaterial material, ServerSettingsLazyCache serverSettingsCache)
    {
        IPCB_Component component = PcbImporter.CreateAndLoadComponent(boardComponent, board, boardGeometryService, errorHandlingService);
        if (component == null) return null;

        AdBoardUtil.SetComponentIds(component, boardComponent, serverSettingsCache);

        return BlinkedPrimitiveItem.Create(component, material);
    }

    private IChangeIndicationItem CreateIndicationItemForAddedChange(IPCB_Board board, BoardPoint boardTranslation, BoardObject newObject, ServerSettingsLazyCache serverSettingsCache)
    {
        switch (newObject.ObjectType)
        {
            case BoardObjectType.Hole:
                return CreateBlinkingPad(board, newObject as BoardHole, boardTranslation, commonIndicationMaterial);
            case BoardObjectType.Cutout:
                return CreateBlinkingCutout(board, newObject as BoardCutout, boardTranslation, commonIndicationMaterial);
            case BoardObjectType.BoardArea:
                return CreateBlinkingBoardArea(board, newObject as BoardArea, boardTranslation, commonIndicationMaterial);
            case BoardObjectType.Component:
                // Works on a clone so the translation does not change the object held by the
                // design data.
                BoardComponent boardComponentTranslated = newObject.Clone() as BoardComponent;
                boardGeometryService.ApplyCoordinateSystemTranslation(boardComponentTranslated, boardTranslation);
               
                // A component with a footprint pattern is imported as a PCB component; one without
                // a pattern is shown as a free 3D body with the latest model forced.
                if (!String.IsNullOrEmpty(boardComponentTranslated.Pattern))
                    return CreateBlinkingComponentFromPattern(board, boardComponentTranslated, commonIndicationMaterial, serverSettingsCache);

                return CreateBlinkingFreeBody(board, boardComponentTranslated, commonIndicationMaterial, true);

            default:
                return null;
        }
    }

    /// <summary>
    /// Builds a moving-pad indicator from the old hole's pad and the old and new hole placements.
    /// </summary>
    private IChangeIndicationItem CreateMovingPad(IPCB_Board board, BoardPoint boardTranslation, BoardHole currentHole, BoardHole newHole)
    {
        if (currentHole == null || newHole == null)
            return null;

        // The indicator gets a replica of the old hole's pad, not the pad that sits on the board.
        IPCB_Pad newPad = (IPCB_Pad)((IPCB_Pad)currentHole.Pad).Replicate();

        // 20 mm is converted to board coordinates; if that gives N, the move item receives -N/2
        // and N as its last two arguments.
        const double removedFromBorderSpace = 20;
        int mmOffset = measurementUnitsService.MMsToCoord(removedFromBorderSpace);

        // Both endpoints get the same offset and are flattened to Z = 0.
        BoardPoint beforeLocation = new BoardPoint(currentHole.Location.X + boardTranslation.X, currentHole.Location.Y + boardTranslation.Y, 0);
        BoardPoint afterLocation = new BoardPoint(newHole.Location.X + boardTranslation.X, newHole.Location.Y + boardTranslation.Y, 0);

        return PcbPadMoveChangeItem.Create(
            newPad,
            commonIndicationMaterial,
            new BoardObjectPlacementData { Location = beforeLocation, Rotation = currentHole.Rotation },
            new BoardObjectPlacementData { Location = afterLocation, Rotation = newHole.Rotation - newPad.GetState_HoleRotation() },
            -mmOffset / 2,
            mmOffset);
    }


    /// <summary>
    /// Needs the live PCB component behind the old component's proxy; without it there is nothing
    /// to replicate, so it returns null.
    /// </summary>
    private IChangeIndicationItem CreateMovingComponent(IPCB_Board board, BoardPoint boardTranslation, BoardComponent currentComponent, BoardComponent newComponent, ServerSettingsLazyCache serverSettingsCache)
    {
        IPCB_Component pcbComponent = (currentComponent.Component as PcbComponentProxy)?.Instance as IPCB_Component;
        if (pcbComponent == null)
        {
            return null;
        }
        var replicatedComponent = pcbComponent.ReplicateWithChildren() as IPCB_Component;

        const double removedFromBorderSpace = 20;
        int mmOffset = measurementUnitsService.MMsToCoord(removedFromBorderSpace);

        // The starting placement is read from the replica, which is already in board coordinates,
        // so only the target location gets the offset added.
        BoardPoint beforeLocation = new BoardPoint(replicatedComponent.GetState_XLocation(), replicatedComponent.GetState_YLocation(), 0); ;
        double beforeRotation = replicatedComponent.GetState_Rotation();
        TV6_Layer beforeLayer = replicatedComponent.GetState_Layer();

        var componentZRange = board.GetComponentBoardZRange();
        // The target placement is derived from the new component's data, using the board's
        // component Z range.
        AdBoardUtil.GetComponentPlacementFromMcadData(replicatedComponent, newComponent, componentZRange, boardGeometryService, errorHandlingService, out BoardComponentPlacementData newComponentPlacementData);
        double newRotation = newComponentPlacementData.Rotation;
        int newComponentX = newComponentPlacementData.Location.X;
        int newComponentY = newComponentPlacementData.Location.Y;
        var newComponentPlacement = newComponentPlacementData.Placement;

        TV6_Layer afterLayer;
        // Only top- or bottom-layer components can change side. For example, a bottom-layer
        // component whose new placement is Top moves to eTopLayer, while a component on any other
        // layer keeps its layer.
        if (beforeLayer == TV6_Layer.eTopLayer || beforeLayer == TV6_Layer.eBottomLayer)
        {
            afterLayer = newComponentPlacement == BoardComponentPlacement.Top ? TV6_Layer.eTopLayer : TV6_Layer.eBottomLayer;
        }
        else
        {
            afterLayer = beforeLayer;
        }

        var afterLocation = new BoardPoint(Convert.ToInt32(newComponentX) + boardTranslation.X, Convert.ToInt32(newComponentY) + boardTranslation.Y, 0);

        return PcbComponentMoveChangeItem.Create(
            replicatedComponent,
            commonIndicationMaterial,
            new PcbComponentPlacementData(beforeLocation, beforeRotation, beforeLayer),
            new PcbComponentPlacementData(afterLocation, newRotation, afterLayer),
            -mmOffset / 2,
            mmOffset);
    }

    /// <summary>
    /// Moves a replica of the old free 3D body between the old and new body transformations,
    /// swapping in the new 3D model first when it differs.
    /// </summary>
    private IChangeIndicationItem CreateMovingFreeBody(IPCB_Board board, BoardPoint boardTranslation, BoardComponent currentComponent, BoardComponent newComponent)
    {
        IPCB_ComponentBody currentObject = currentComponent.StandaloneComponentBody as IPCB_ComponentBody;
        if(currentObject == null) return null;

        var newObject = currentObject.Replicate() as IPCB_ComponentBody;

        // Models are compared by file hash; if both hashes are null they count as equal and the
        // replica keeps its current model.
        string modelFileHash1 = currentComponent?.ComponentType?.BodyShape?.ModelData?.ModelFileHash;
        string modelFileHash2 = newComponent?.ComponentType?.BodyShape?.ModelData?.ModelFileHash;

        if (modelFileHash1 != modelFileHash2)
        {
            // The body is made moveable while the model is replaced and is locked again at the
            // end. The new model takes the old model's state values, and the body is shifted by
            // the old model's origin before its state is refreshed from the model.
            newObject.SetState_Moveable(true);
            ModelsImporter.DownloadStandaloneComponentModel(newComponent.ComponentType, board, true);
            var newModel = ModelsImporter.Update3dModelForComponentBody(board, newObject, newComponent.ComponentType.BodyShape.ModelData.ModelFilePath);
            // If the new model cannot be loaded, no indicator is built.
            if (newModel == null) return null;

            var oldModel = currentObject.GetModel();
            oldModel.GetState(out var outerDiameter, out var extrudedHeight, out var standoffHeight, out var rotationZ);

            var modelPosition = oldModel.GetOrigin();

            newModel.SetState(outerDiameter, extrudedHeight, standoffHeight, rotationZ);
            newObject.SetModel(newModel);
            newObject.MoveByXY(modelPosition.x, modelPosition.y);
            newObject.SetState_FromModel();
            newObject.SetState_Moveable(false);
            newObject.GraphicallyInvalidate();
        }

        // The start and end transformations both come from each component's inner body
        // transformation within the board's component Z range.
        var zrange = board.GetComponentBoardZRange();
        return FreeBodyMoveChangeItem.Create(
            newObject,
            commonIndicationMaterial,
            BodyTransformation.FromTransformationMatrix(currentComponent.GetInnerBodyTransformationOnBoard(zrange, errorHandlingService)),
            BodyTransformation.FromTransformationMatrix(newComponent.GetInnerBodyTransformationOnBoard(zrange, errorHandlingService)));
    }

    private IChangeIndicationItem CreateIndicationItemForBoardOutline(IPCB_Board board, BoardPoint newTranslation, BoardDesignData designData)
    {
        // Every shape indicator spans from upperZ - thickness over thickness, where thickness =
        // lowerZ - upperZ; for example, upperZ 0 and lowerZ 1600 give a span starting at -1600
        // with thickness 1600.
        board.GetState_ZTopBottom(out var upperZ, out var lowerZ);
        int lastUsedProjectLayerThickness = (int)lowerZ - (int)upperZ;

        // For IsRF20Design data, every board region is drawn as a shape instead of the single
        // board outline.
        if (designData.IsRF20Design)
        {
            List<IPCB_Primitive> primitives = new();
            foreach (var region in designData.BoardRegions.Values)
            {
                // Shapes are cloned before translating so the design data's geometry is not moved.
                var shape = region.Shape.Clone();
                shape.Translate(newTranslation.X, newTranslation.Y);

                primitives.Add(CreateShapeIndicatorPcbRegion(board, shape));
            }

            return BlinkedPrimitiveItem.Create(primitives, commonIndicationMaterial, (int)upperZ - lastUsedProjectLayerThickness, lastUsedProjectLayerThickness);
        }

        var boardOutlineShape = designData.BoardOutline.Clone();
        boardOutlineShape.Translate(newTranslation.X, newTranslation.Y);

        return BlinkedPrimitiveItem.Create(CreateShapeIndicatorPcbRegion(board, boardOutlineShape), commonIndicationMaterial, (int)upperZ - lastUsedProjectLayerThickness, lastUsedProjectLayerThickness);
    }

    /// <summary>
    /// Blinks a replica, with its children, of the live PCB component; it returns null when the
    /// proxy holds no PCB component.
    /// </summary>
    private IChangeIndicationItem CreateBlinkingComponent(IPCB_Board board, BoardComponent component, IndicationMaterial material)
    {
        IPCB_Component pcbComponent = (component.Component as PcbComponentProxy)?.Instance as IPCB_Component;
        if (pcbComponent == null)
        {
            return null;
        }
        var replicatedComponent = pcbComponent.ReplicateWithChildren() as IPCB_Component;
        return BlinkedPrimitiveItem.Create(replicatedComponent, material);
    }

    /// <summary>
    /// Unlike the other builders, this one adds the created body to the board before wrapping it.
    /// </summary>
    private IChangeIndicationItem CreateBlinkingFreeBody(IPCB_Board board, BoardComponent newComponent, IndicationMaterial material, bool forceDownloadLatestModel)
    {
        var component = RetrieveFree3dBody(board, newComponent, forceDownloadLatestModel);

        if (component == null)
        {
            return null;
        }

        // The try/finally makes EndModify run even if AddPCBObject throws, so the board is not
        // left in modify mode.
        board.BeginModify();
        try
        {
            board.AddPCBObject(component);
        }
        finally
        {
            board.EndModify();
        }

        return FreeBodyAddedChangeItem.Create(component, material);
    }

    /// <summary>
    /// Draws the cutout's shape, shifted by the offset, as a top-layer region with the same Z span
    /// as the outline indicator.
    /// </summary>
    private IChangeIndicationItem CreateBlinkingCutout(IPCB_Board board, BoardCutout cutout, BoardPoint translation, IndicationMaterial material)
    {
        var shape = cutout.Shape.Clone();
        shape.Translate(translation.X, translation.Y);
        var shapedPcbRegion = CreateShapeIndicatorPcbRegion(board, shape);

        board.GetState_ZTopBottom(out var upperZ, out var lowerZ);
        int lastUsedProjectLayerThickness = (int)lowerZ - (int)upperZ;

        return BlinkedPrimitiveItem.Create(shapedPcbRegion, material, (int)upperZ - lastUsedProjectLayerThickness, lastUsedProjectLayerThickness);
    }

    /// <summary>
    /// Works the same way as the cutout builder, applied to a board area's shape.
    /// </summary>
    private IChangeIndicationItem CreateBlinkingBoardArea(IPCB_Board board, BoardArea keepout, BoardPoint translation, IndicationMaterial material)
    {
        var shape = keepout.Shape.Clone();
        shape.Translate(translation.X, translation.Y);
        var shapedPcbRegion = CreateShapeIndicatorPcbRegion(board, shape);

        board.GetState_ZTopBottom(out var upperZ, out var lowerZ);
        int lastUsedProjectLayerThickness = (int)lowerZ - (int)upperZ;

        return BlinkedPrimitiveItem.Create(shapedPcbRegion, material, (int)upperZ - lastUsedProjectLayerThickness, lastUsedProjectLayerThickness);
    }

    /// <summary>
    /// Clones and shifts the hole, builds a pad for it bound to the board, and gives it the common
    /// Z span.
    /// </summary>
    private IChangeIndicationItem CreateBlinkingPad(IPCB_Board board, BoardHole newHole, BoardPoint translation, IndicationMaterial material)
    {
        BoardHole translatedHole = newHole.Clone() as BoardHole;
        translatedHole.Location = BoardPoint.Translate(translatedHole.Location, translation.X, translation.Y);

        IPCB_Pad pad = AdBoardUtil.CreatePcbPadForHole(translatedHole);
        pad.SetState_Board(board);
        
        board.GetState_ZTopBottom(out var upperZ, out var lowerZ);
        int lastUsedProjectLayerThickness = (int)lowerZ - (int)upperZ;

        return BlinkedPrimitiveItem.Create(pad, material, (int)upperZ - lastUsedProjectLayerThickness, lastUsedProjectLayerThickness);
    }

    private IPCB_ComponentBody RetrieveFree3dBody(IPCB_Board board, BoardComponent boardComponent, bool forceDownloadLatestModel)
    {
        // Creates a new, empty component body that the model below is loaded into.
        IPCB_ComponentBody component = (IPCB_ComponentBody)PCB.GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eComponentBodyObject, TDimensionKind.eDimensionKind_2D, TObjectCreationMode.eCreate_Default);

        // A download happens only when no model file path is set yet, and forceDownloadLatestModel
        // is passed to it; an existing path is used as it is.
        if (string.IsNullOrEmpty(boardComponent.ComponentType.BodyShape.ModelData.ModelFilePath))
        {
            ModelsImporter.DownloadStandaloneComponentModel(boardComponent.ComponentType, board, forceDownloadLatestModel);
        }

        // When the model cannot be loaded, the new body is dropped and null is returned.
        IPCB_Model model = ModelsImporter.Update3dModelForComponentBody(board, component, boardComponent.ComponentType.BodyShape.ModelData.ModelFilePath);
        if (model == null)
        {
            return null;
        }

        var zrange = board.GetComponentBoardZRange(); 
        // The inner transformation supplies the placement: the three rotations and Z go into the
        // model state, while X and Y are applied by moving the body.
        var innerTransformation = BodyTransformation.FromTransformationMatrix(boardComponent.GetInnerBodyTransformationOnBoard(zrange, errorHandlingService));
        int compX = Convert.ToInt32(innerTransformation.TranslationX);
        int compY = Convert.ToInt32(innerTransformation.TranslationY);
        int compZ = Convert.ToInt32(innerTransformation.TranslationZ);
        double rotX = innerTransformation.RotationX;
        double rotY = innerTransformation.RotationY;
        double rotZ = innerTransformation.RotationZ;

        model.SetState(rotX, rotY, rotZ, compZ);
        component.SetModel(model);
        component.SetBodyProjection(TBoardSide.eBoardSide_Top);
        var origin = model.GetOrigin();
        // The move accounts for the model origin; for example, compX 5000 with origin.x 1000 moves
        // the body 4000.
        component.MoveByXY(compX - origin.x, compY - origin.y);

        // The identifier joins the component type id and the designator, so type id "abc" with
        // designator "U3" gives "abc_U3".
        string uniqueIdentifier = boardComponent.ComponentType.Id + "_" + boardComponent.Designator;

        component.SetState_Identifier(uniqueIdentifier);
        component.SetState_Name(boardComponent.Designator);
        component.SetState_Moveable(false);
        component.GraphicallyInvalidate();

        return component;
    }

    /// <summary>
    /// Builds a top-layer region bound to the board from any geometric shape.
    /// </summary>
    private IPCB_Region CreateShapeIndicatorPcbRegion(IPCB_Board board, GeometricShape shape)
    {
        IPCB_Region region = (IPCB_Region)PCB.GlobalVars.PCBServer.PCBObjectFactory(TObjectId.eRegionObject, TDimensionKind.eDimensionKind_2D, TObjectCreationMode.eCreate_Default);
        region.SetState_Board(board);
        region.SetState_Layer(TV6_Layer.eTopLayer);

        var region2 = (IPCB_RegionShape2)region;

        // A single shape is wrapped in a one-element ComplexShape, because the factory call takes
        // a ComplexShape.
        var complexShape = shape as ComplexShape ?? new ComplexShape { Shapes = new[] { shape } };

        ShapeToPCBFactory.SetPCBRegionFromShape(region2, complexShape, false, true);
        return region;
    }

    /// <summary>
    /// Preview mode needs no setup or teardown here; both hooks are empty.
    /// </summary>
    public void BeginPreviewMode(IndicationContext dataContext)
    {
    }

    public void EndPreviewMode(IndicationContext dataContext)
    {
    }

}

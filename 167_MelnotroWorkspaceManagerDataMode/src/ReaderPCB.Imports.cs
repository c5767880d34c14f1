using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The board's reading steps that ReadBoard and ImportPCBComponent call and no file of the
    /// first commit held, made of the reader's own per-object members: nets (each one's PCB handle
    /// kept for the pads), diff pairs, classes (clusters last, since they name classes read
    /// before), rules (rooms into the document's rooms, other rules as logical rules with the
    /// rule's parameters), the clearance matrix rule, and a component with its pads as pins.
    /// </summary>
    internal partial class ReaderPCB
    {
        /// <summary>Every primitive of the kind on the board, free or not.</summary>
        private static List<IPCB_Primitive> BoardObjects(IPCB_Board aBoard, TObjectId aKind)
        {
            var result = new List<IPCB_Primitive>();
            IPCB_BoardIterator iterator = aBoard.BoardIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(new TObjectSet(aKind));
                for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                    result.Add(primitive);
            }
            finally
            {
                aBoard.BoardIterator_Destroy(ref iterator);
            }
            return result;
        }

        private void Import_NetsFromBoard(IPCB_Board aBoard)
        {
            foreach (IPCB_Primitive primitive in BoardObjects(aBoard, TObjectId.eNetObject))
            {
                if (!(primitive is IPCB_Net pcbNet))
                    continue;
                var net = new Net(document);
                Import_FromBoard_Net(net, pcbNet);
                wireNets.Add(net);
                netHandles[pcbNet.GetState_Handle()] = net;
            }
        }

        private void Import_DiffPairsFromBoard(IPCB_Board aBoard)
        {
            foreach (IPCB_Primitive primitive in BoardObjects(aBoard, TObjectId.eDifferentialPairObject))
                ImportDiffPair_FromBoard(primitive);
        }

        /// <summary>Each class is offered to every class reader (each takes its member kind); clusters come last.</summary>
        private void Import_ClassesFromBoard(IPCB_Board aBoard)
        {
            var classes = new List<IPCB_ObjectClass2>();
            foreach (IPCB_Primitive primitive in BoardObjects(aBoard, TObjectId.eClassObject))
            {
                if (primitive is IPCB_ObjectClass2 objectClass)
                    classes.Add(objectClass);
            }
            foreach (IPCB_ObjectClass2 objectClass in classes)
            {
                ImportChannelClass_FromBoard(objectClass);
                ImportComponentClass_FromBoard(objectClass);
                ImportNetClass_FromBoard(objectClass);
                ImportDiffPairClass_FromBoard(objectClass);
                ImportxSignalClass_FromBoard(objectClass);
                ImportxNet_FromBoard(objectClass);
                ImportxNetClass_FromBoard(objectClass);
            }
            foreach (IPCB_ObjectClass2 objectClass in classes)
                ImportClassCluster_FromBoard(objectClass);
        }

        /// <summary>Rooms become the document's rooms; every other rule a logical rule of its kind, scopes and parameters.</summary>
        private void Import_RulesFromBoard(IPCB_Board aBoard)
        {
            foreach (IPCB_Primitive primitive in BoardObjects(aBoard, TObjectId.eRuleObject))
            {
                if (!(primitive is IPCB_Rule pcbRule))
                    continue;
                if (pcbRule.GetState_RuleKind() == TRuleKind.eRule_ConfinementConstraint)
                {
                    var room = new Room(document);
                    Import_RoomFromBoard(room, pcbRule);
                    document.Rooms.Add(room);
                    continue;
                }
                var rule = new LogicalRule(document, pcbRule.GetState_RuleKind())
                {
                    RuleName = pcbRule.GetState_Name(),
                    Scope1Expression = pcbRule.GetState_Scope1Expression(),
                    Scope2Expression = pcbRule.GetState_Scope2Expression(),
                    Comment = pcbRule.GetState_Comment(),
                    UniqueId = pcbRule.GetState_UniqueId(),
                };
                rule.CreatePCBEntity(pcbRule);
                ImportParameters_FromPCBRule(pcbRule, rule);
                document.Rules.Add(rule);
            }
        }

        /// <summary>The board's clearance matrix rule, or null when it has none.</summary>
        private static IPCB_ClearanceMatrixConstraint GetClearanceMatrix(IPCB_Board aBoard)
        {
            foreach (IPCB_Primitive primitive in BoardObjects(aBoard, TObjectId.eRuleObject))
            {
                if (primitive is IPCB_ClearanceMatrixConstraint matrix)
                    return matrix;
            }
            return null;
        }

        /// <summary>
        /// A placed component read into the part: its designator, comment, source (unique id,
        /// library, design item), side, rotation and location, footprint, vault links, and each
        /// pad as a pin on the pad's net.
        /// </summary>
        private void Import_FromBoard_Component(Part aPart, IPCB_Board aBoard, IPCB_Component aFootprint, IPCB_FullComponent aComponent, bool aPinsOnly)
        {
            aPart.CreatePCBEntity(aFootprint);
            if (!aPinsOnly)
            {
                string sourceId = aFootprint.GetState_SourceUniqueId() ?? string.Empty;
                aPart.UniqueIdName = System.IO.Path.GetFileName(sourceId) ?? string.Empty;
                aPart.UniqueIdPath = DXP.RtUtils.GetDirectoryName(sourceId).TrimEnd('\\');
                aPart.SourceUniqueId = sourceId;
                aPart.PhysicalPath = aFootprint.GetState_SourceHierarchicalPath() ?? string.Empty;
                aPart.LogicalDesignator = aFootprint.GetState_Name()?.GetState_Text() ?? string.Empty;
                aPart.SourceDesignator = aFootprint.GetState_SourceDesignator() ?? string.Empty;
                aPart.PartType = aFootprint.GetState_Comment()?.GetState_Text() ?? string.Empty;
                aPart.Description = aFootprint.GetState_SourceDescription() ?? string.Empty;
                aPart.SourceLibraryName = aFootprint.GetState_SourceComponentLibrary() ?? string.Empty;
                aPart.LibraryIdentifier = aPart.SourceLibraryName;
                aPart.DesignItemID = aFootprint.GetState_SourceLibReference() ?? string.Empty;
                aPart.SymbolReference = aPart.DesignItemID;
                aPart.VaultGUID = aFootprint.GetState_VaultGUID() ?? string.Empty;
                aPart.ItemGUID = aFootprint.GetState_ItemGUID() ?? string.Empty;
                aPart.RevisionGUID = aFootprint.GetState_ItemRevisionGUID() ?? string.Empty;
                string side = string.Empty;
                double rotation = 0;
                GetRotation(aFootprint, ref side, ref rotation);
                aPart.Layer = side;
                aPart.Rotation = rotation;
                aPart.Location = Core.TLocationHelper.CreateLocation(aFootprint.GetState_XLocation(), aFootprint.GetState_YLocation());
                string pattern = aFootprint.GetState_Pattern() ?? string.Empty;
                if (!string.IsNullOrEmpty(pattern) && pattern != "*")
                    aPart.AddImplementation(aFootprint.GetState_FootprintDescription() ?? string.Empty, pattern, "PCBLIB", string.Empty, true);
            }

            IPCB_GroupIterator iterator = aFootprint.GroupIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.ePadObject));
                for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (!(primitive is IPCB_Pad pad))
                        continue;
                    var pin = new Pin(document)
                    {
                        PartId = 1,
                        ID = pad.GetState_Name(),
                        PinName = pad.GetState_Name(),
                        PinNumber = pad.GetState_Name(),
                        Part = aPart,
                        Location = Core.TLocationHelper.CreateLocation(GetPadX(pad), GetPadY(pad)),
                    };
                    pin.CreatePCBEntity(pad);
                    aPart.AllPins.Add(pin);
                    IPCB_Net pcbNet = primitive.GetState_Net();
                    if (pcbNet != null)
                        FindNetFromPCBNetHandle(pcbNet.GetState_Handle())?.AddNetItem(pin);
                }
            }
            finally
            {
                aFootprint.GroupIterator_Destroy(ref iterator);
            }
        }
    }
}

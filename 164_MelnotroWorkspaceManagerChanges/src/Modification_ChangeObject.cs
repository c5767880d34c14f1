/*
 * Builds one engineering change order entry that changes an existing design object to match a
 * reference object, according to a modification kind. The constructor stores the object to change,
 * the reference object and optional parameter update options. For rule references it also sets
 * Enabled, and then it caches the display text from GetAffectedObjectDescriptorString. That method
 * switches on ModificationKind and casts both objects to the interfaces that kind needs, producing
 * text that is mostly of the form "old -> new". The document, direction and cross-probe methods
 * read the same fields for the change list, and ECO_Action loads the document and then hands both
 * objects to DMObjectHelper.ECO_ChangeObject.
 */
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using Changes.Interfaces;
using DXP;
using EDP;
using Rt_Schematic;
using RT_SystemDesign.ECO;
using RT_Workspace;
using RtEdmsUtils = Melnotro.WorkspaceManager.Core.RtEdmsUtils;
using RtSchUtils = Melnotro.WorkspaceManager.Core.RtSchUtils;
using Consts = RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Change-object modification: the target object is edited so that the property selected by the
    /// modification kind takes the reference object's value.
    /// </summary>
    class Modification_ChangeObject : Modification, IModification_ChangeObject
    {
        /// <summary>
        /// Design object that ECO_Action edits; the descriptor code casts it to a different
        /// interface for each modification kind.
        /// </summary>
        protected IDMObject objectToChange;
        /// <summary>
        /// Object whose value is applied to objectToChange; for some kinds it is a net, a pin or a
        /// part rather than an object of the same type.
        /// </summary>
        protected IDMObject referenceObject;
        /// <summary>
        /// Optional settings, null unless given; this class only passes them on to
        /// DMObjectHelper.ECO_ChangeObject in ECO_Action.
        /// </summary>
        protected IUpdateParameterOptions updateParameterOptions;

        /// <summary>
        /// The fields must be set before the rest of the constructor runs, because both the rule
        /// check and the cached details read them.
        /// </summary>
        public Modification_ChangeObject(IDocument aTargetDocument, TModificationKind aModificationKind,
            IDMObject aObjectToChange, IDMObject aReferenceObject, IUpdateParameterOptions aUpdateParameterOptions = null)
            : base(aTargetDocument, aModificationKind)
        {
            objectToChange = aObjectToChange;
            referenceObject = aReferenceObject;
            updateParameterOptions = aUpdateParameterOptions;

            // Only rule references change Enabled here; for any other reference kind Enabled keeps
            // whatever value the base constructor gave it.
            if (referenceObject.DM_ObjectKind() ==  TWorkspaceObjectId.eIdRule)
            {
                var rule = (IRule)referenceObject;
                // A rule change stays enabled if the rule is defined by a logical document or the
                // constraint manager supports it; when both checks fail the entry is disabled.
                Enabled = DMObjectHelper.GetDefinedByLogicalDocument(rule) || IsRuleSupportedByConstraintManager(rule);
            }

            // The details text is built once, here, from the objects' state at construction time,
            // using the switch in GetAffectedObjectDescriptorString.
            ModificationDetails = GetAffectedObjectDescriptorString();
        }

        /// <summary>
        /// Uses the image of the object being changed, so the list icon matches its kind; falls
        /// back to the base image when there is no object.
        /// </summary>
        public override int ImageIndex()
        {
            if (objectToChange != null)
                return objectToChange.DM_ImageIndex();

            return base.ImageIndex();
        }

        public override string GetVerbString()
        {
            return "Modify";
        }

        /// <summary>
        /// Produces the details text shown for this change. It chooses a format by ModificationKind
        /// and casts objectToChange and referenceObject to the interfaces that format needs, so
        /// each kind relies on both objects being of those types. Kinds not listed fall back to the
        /// object's short descriptor.
        /// </summary>
        public override string GetAffectedObjectDescriptorString()
        {
            #region Local Functions
            // Describes a room change by each room's component class id, or by the room name when
            // the room has no component class, e.g. "ClassA -> Room2".
            string GetStringForRooms()
            {
                string compClassId;

                var roomToChange = (IRoom)objectToChange;
                var referenceRoom = (IRoom)referenceObject;

                if (roomToChange.HasComponentClass())
                    compClassId = roomToChange.ComponentClassId();
                else
                    compClassId = roomToChange.DM_RoomName();

                string refCompClassId;

                if (referenceRoom.HasComponentClass())
                    refCompClassId = referenceRoom.ComponentClassId();
                else
                    refCompClassId = referenceRoom.DM_RoomName();

                return compClassId + " -> " + refCompClassId;
            }

            // Returns the footprint name, adding the revision in parentheses only when
            // showRevision is set, e.g. "SOIC8(rev)".
            string GetCompFootPrintString(IComponent aComponent, bool showRevision)
            {
                string footprint = aComponent.DM_Footprint();

                if (!showRevision)
                    return footprint;

                var partProperties = (IPartProperties)aComponent;

                // get footprint revision guid of component
                string outVaultGuid, revision, revisionId;
                // When the revision cannot be resolved from the vault and footprint revision
                // GUIDs, the text "Unavailable footprint" takes the place of the revision.
                if (!RtEdmsUtils.GetItemNamesFromGUIDs(partProperties.DM_VaultGUID(), partProperties.DM_FootprintRevisionGUID(), true, out outVaultGuid, out revision, out revisionId))
                    revision = "Unavailable footprint";    // if we cannot get revision for given guid, then inform user that there is a component with problems in database
                return footprint + "(" + revision + ")";
            }

            string GetStringForFootprintChange()
            {
                var referenceComponent = (IComponent)referenceObject;
                var componentToChange = (IComponent)objectToChange;

                // if footprints are same and only revision guids differ, then we have to include revision guids in modification description.
                bool showRevision = StringUtils.SameText(referenceComponent.DM_Footprint(), componentToChange.DM_Footprint()) &&
                                    !StringUtils.SameText(((IPartProperties)referenceComponent).DM_FootprintRevisionGUID(),
                                                          ((IPartProperties)componentToChange).DM_FootprintRevisionGUID());

                // The designator shown in brackets is read from the component being changed,
                // although the variable name says reference.
                string refCompLogicalDesignator = componentToChange.DM_LogicalDesignator();
                // Format: "<old footprint> -> <new footprint> [<designator>]", e.g. "SOIC8(A) ->
                // SOIC8(B) [U1]" when only the revision differs.
                string footprintStr = $"{GetCompFootPrintString(componentToChange, showRevision)} -> {GetCompFootPrintString(referenceComponent, showRevision)} [{refCompLogicalDesignator}]";

                return footprintStr;
            }

            // System design pin label made of the full physical part designator and the pin id
            // joined by a hyphen.
            string GetSystemDesignPinDescription(INetItem aPin)
            {
                return aPin.DM_FullPhysicalPartDesignator() + "-" + aPin.DM_Id();
            }

            string GetSystemDesignPinNetDescription(INetItem aPin)
            {
                string netName = aPin.GetSdPinExternalNetName();

                // A pin with a null or empty external net name is shown as "[No Net]".
                if (string.IsNullOrEmpty(netName))
                    netName = "[No Net]";

                return netName;
            }

            // Used for swaps: pin label followed by its net in parentheses, so both sides of a
            // swap show which net each pin carries.
            string GetSystemDesignPinSwapDescription(INetItem aPin)
            {
                return GetSystemDesignPinDescription(aPin) + " (" + GetSystemDesignPinNetDescription(aPin) + ")";
            }

            string GetSystemDesignPinChangeDescription(INetItem aPin)
            {
                return GetSystemDesignPinDescription(aPin);
            }

            // Rename format "<pin>: <old net> -> <new net>", with each net falling back to "[No
            // Net]" when it has no name.
            string GetChangeSystemDesignPinNetNameDescription(INetItem aPinToChange, INetItem aReferencePin)
            {
                return $"{GetSystemDesignPinDescription(aPinToChange)}: {GetSystemDesignPinNetDescription(aPinToChange)} -> {GetSystemDesignPinNetDescription(aReferencePin)}";
            }

            // Starts from the bracketed display designator and prefixes a count and list of the
            // library-link GUIDs that differ between the two components.
            string GetStringForManagedComponentLibraryLinkChange()
            {
                string libraryLinkChangeStr = "[" + ((IComponent)objectToChange).DM_FullLogicalDesignatorForDisplay() + "]";
                var objectToChangeProperties = (IPartProperties)objectToChange;

                var referenceObjectProperties = (IPartProperties)referenceObject;

                // GUIDs are checked in a fixed order, Vault, Item, Revision, so the list order is
                // stable, e.g. "2 system parameter change(s) (ItemGUID, RevisionGUID) [U1]".
                var changedItems = new List<string>();
                if (!StringUtils.SameText(objectToChangeProperties.DM_VaultGUID(),referenceObjectProperties.DM_VaultGUID()))
                {
                    changedItems.Add("VaultGUID");
                }

                if (!StringUtils.SameText(objectToChangeProperties.DM_ItemGUID(), referenceObjectProperties.DM_ItemGUID()))
                {
                    changedItems.Add("ItemGUID");
                }

                if (!StringUtils.SameText(objectToChangeProperties.DM_RevisionGUID(), referenceObjectProperties.DM_RevisionGUID()))
                {
                    changedItems.Add("RevisionGUID");
                }

                // With no differing GUID the result is just the bracketed designator.
                if (changedItems.Count > 0)
                {
                    libraryLinkChangeStr = $"{changedItems.Count} system parameter change(s) ({string.Join(", ", changedItems)}) {libraryLinkChangeStr}";
                }

                return libraryLinkChangeStr;
            }

            // Builds two clauses for a pin: one for its functions and one for its symbolic name.
            // Both are read from referenceObject, while the part designator and pin id come from
            // objectToChange.
            string GetPinFunctionsChangeDescription()
            {
                string descriptorStr = string.Empty;

                var deltaChange = (INetItem)objectToChange;

                // An empty result means the pin ends up with no functions, so the text says the
                // functions are reset instead of assigned.
                string pinFunctions = referenceObject.GetSelectedPinFunctions(',');
                if (!string.IsNullOrEmpty(pinFunctions))
                    descriptorStr = $"{deltaChange.DM_PhysicalPartDesignator()}: Assigning \"{pinFunctions}\" function to {deltaChange.DM_Id()} pin";
                else
                    descriptorStr = $"{deltaChange.DM_PhysicalPartDesignator()}: Resetting functions for {deltaChange.DM_Id()} pin";

                // The symbolic-name clause is always appended after a comma, as either an
                // assignment or a reset.
                var pinSymbolicName = referenceObject.GetPinSymbolicName();
                if (!string.IsNullOrEmpty(pinSymbolicName))
                    descriptorStr += $", {deltaChange.DM_PhysicalPartDesignator()}: Assigning \"{pinSymbolicName}\" symbolic name to {deltaChange.DM_Id()} pin";
                else
                    descriptorStr += $", {deltaChange.DM_PhysicalPartDesignator()}: Resetting symbolic name for {deltaChange.DM_Id()} pin";

                return descriptorStr;
            }

            // Shows old and new display names, the changed entry's descriptor, and the project
            // file of the reference entry's owner document.
            string GetEntryDefinitionChangeDescription()
            {
                var entryToChange = (IDM_SystemDesignEntryDefinition)objectToChange;
                var referenceEntry = (IDM_SystemDesignEntryDefinition)referenceObject;

                return $"{entryToChange.DM_GetDisplayName()} -> {referenceEntry.DM_GetDisplayName()} for {entryToChange.DM_ShortDescriptorString()} ({referenceEntry.DM_OwnerDocument().DM_Project().DM_ProjectFileName()})";
            }

            string GetComponentDefinitionChangeDescription()
            {
                var compDefToChange = (IDM_SystemDesignComponentDefinition)objectToChange;
                var referenceCompDef = (IDM_SystemDesignComponentDefinition)referenceObject;

                // Each side prefers the comment of a link object. When the object is not an
                // ILinkObject, or its comment is null, the ?? falls back to the design item id.
                var linkObject = referenceObject as ILinkObject;
                string referenceId = linkObject?.DM_Comment() ?? referenceCompDef.DM_GetDesignItemId();
                linkObject = objectToChange as ILinkObject;
                string idToChange = linkObject?.DM_Comment() ?? compDefToChange.DM_GetDesignItemId();

                return $"{referenceCompDef.DM_GetEntryDesignator()}: {idToChange} -> {referenceId} for {compDefToChange.DM_ShortDescriptorString()} ({referenceCompDef.DM_OwnerDocument().DM_Project().DM_ProjectFileName()})";
            }

            string GetConnectionDefinitionChangeDescription()
            {
                var connDefToChange = (IDM_SystemDesignConnectionDefinition)objectToChange;
                var referenceConnDef = (IDM_SystemDesignConnectionDefinition)referenceObject;

                int connectionCountToChange = connDefToChange.DM_GetConnectionCount();
                int connectionCount = referenceConnDef.DM_GetConnectionCount();
                // Equal counts are shown once ("4"); different counts are shown as a transition
                // ("3 -> 4").
                string connections = connectionCountToChange == connectionCount ? $"{connectionCount}" : $"{connectionCountToChange} -> {connectionCount}";

                // Entry names in brackets and the project file name are taken from the reference
                // connection definition only.
                return connections + $" connections for {connDefToChange.DM_ShortDescriptorString()} [{referenceConnDef.DM_GetEntry1Name()} <-> {referenceConnDef.DM_GetEntry2Name()}]" +
                    $" ({referenceConnDef.DM_OwnerDocument().DM_Project().DM_ProjectFileName()})";

            }

            // Designator for rotation changes: the physical designator for a component, the
            // physical part designator for a no-connect, and an empty string for any other object
            // or null.
            string GetDesignator(IDMObject obj)
            {
                return (obj as IComponent)?.DM_PhysicalDesignator() ?? (obj as INoConnect)?.DM_PhysicalPartDesignator() ?? string.Empty;
            }
            #endregion

            string modDetails = string.Empty;

            // Each case below casts both objects to the types its modification kind implies.
            switch (ModificationKind)
            {
                // Annotation kinds for parts and pins share one format built from the annotation
                // object alone. The reference object is not used here.
                case TModificationKind.cModificationKind_Annotation_PhysicalDesignator:
                case TModificationKind.cModificationKind_Annotation_PhysicalDesignatorOnly:
                case TModificationKind.cModificationKind_Annotation_PhysicalDesignatorAndMove:
                case TModificationKind.cModificationKind_Annotation_PhysicalDesignatorOnlyAndMove:
                case TModificationKind.cModificationKind_Annotation_PhysicalDesignatorAndReorigin:
                case TModificationKind.cModificationKind_Annotation_PhysicalDesignatorAndMoveAndReorigin:
                case TModificationKind.cModificationKind_Annotation_PhysicalPinDesignator:
                case TModificationKind.cModificationKind_Annotation_PhysicalPinDesignatorOnly:
                case TModificationKind.cModificationKind_Annotation_PhysicalPinDesignatorAndMove:
                case TModificationKind.cModificationKind_Annotation_PhysicalPinDesignatorOnlyAndMove:
                    {
                        var partAnnot = (IDDMAnnotationObject)objectToChange;

                        string desigOld = partAnnot.GetLogicalDesignator();
                        string desigNew = partAnnot.GetNewDesignator();
                        // Multi-part components append the part id in parentheses, e.g. "U1(1) ->
                        // U1(2)"; single-part components show designators only.
                        if (partAnnot.GetMaxPartCount() > 1)
                        {
                            desigOld += $"({partAnnot.GetPartId()})";
                            desigNew += $"({partAnnot.GetNewPartId()})";
                        }

                        modDetails = desigOld + " -> " + desigNew;
                    }
                    break;

            case TModificationKind.cModificationKind_PhysicalDesignator:
            {
                var part = (IPart)objectToChange;

                // Old designator is the calculated one; new designator comes from the pending
                // physical designator on the part's properties.
                string desigOld = part.DM_CalculatedDesignator();
                string desigNew = ((IPartProperties)part).DM_NewPhysicalDesignator();
                // Multi-part parts append the part id with a hyphen, e.g. "U1-1 -> U1-2", unlike
                // the parenthesized form used by annotation kinds.
                if (part.DM_MaxPartCount() > 1)
                {
                    desigOld += $"-{part.DM_PartID()}";
                    desigNew += $"-{part.DM_NewPartId()}";
                }

                // Only the first matching note is added: "(Undesignated)" if no old designator
                // record exists, else "(Reset)" if the new one has none. Otherwise, if the locked
                // state changes, both sides show Locked or Unlocked.
                if (!DMObjectHelper.OldHasDesignatorRecord(part))
                    desigOld += " (Undesignated)";
                else if (!((IPartProperties)part).DM_NewHasDesignatorRecord())
                    desigOld += " (Reset)";
                else if (part.DM_DesignatorLocked() != part.GetNewDesignatorLocked())
                {
                    desigOld += " (" + (part.DM_DesignatorLocked() ? "Locked" : "Unlocked") + ")";
                    desigNew += " (" + (part.GetNewDesignatorLocked() ? "Locked" : "Unlocked") + ")";
                }
                modDetails = desigOld + " -> " + desigNew;
            }
                break;

            case TModificationKind.eModification_ChangeParameterValue:
            {
                var param = (IParameter)objectToChange;
                // Format "<owner descriptor>: <name> [<old value> -> <new value>]"; the descriptor
                // comes from referenceObject and both values come from the parameter.
                modDetails = $"{referenceObject.DM_ShortDescriptorString()}: {param.DM_Name()} [{param.DM_Value()} -> {param.DM_NewValue()}]";
            }
                break;

            case TModificationKind.eModification_ChangeParameterName:
            {
                var param = (IParameter)objectToChange;
                // Old and new names both come from the parameter; referenceObject only supplies
                // the leading descriptor.
                modDetails = $"{referenceObject.DM_ShortDescriptorString()}Name: [{param.DM_Name()} -> {param.DM_NewName()}]";
            }
                break;

            case TModificationKind.cModificationKind_Fabrication_Rotation:
                // Both sides use GetDesignator, so an object that is neither a component nor a
                // no-connect shows as an empty side.
                modDetails = GetDesignator(objectToChange) + " -> " + GetDesignator(referenceObject);
            break;

            case TModificationKind.eModification_ChangeComponentFootPrint:
                modDetails = GetStringForFootprintChange();
            break;

            case TModificationKind.eModification_ChangeComponentComment:
                // Comment, library ref, description and library kinds all use "old -> new [logical
                // designator]", with the designator taken from the object to change.
                modDetails = $"{((IComponent)objectToChange).DM_Comment()} -> {((IComponent)referenceObject).DM_Comment()} [{((IComponent)objectToChange).DM_LogicalDesignator()}]";
            break;

            case TModificationKind.eModification_ChangeComponentLibRef:
                modDetails = $"{((IPartProperties)objectToChange).DM_DesignItemID()} -> {((IPartProperties)referenceObject).DM_DesignItemID()} [{((IComponent)objectToChange).DM_LogicalDesignator()}]";
            break;

            case TModificationKind.eModification_ChangeComponentDescription:
                modDetails = $"{((IComponent)objectToChange).DM_Description()} -> {((IComponent)referenceObject).DM_Description()} [{((IComponent)objectToChange).DM_LogicalDesignator()}]";
            break;

            case TModificationKind.eModification_ChangeComponentLibrary:
                modDetails = $"{((IComponent)objectToChange).DM_SourceLibraryName()} -> {((IComponent)referenceObject).DM_SourceLibraryName()} [{((IComponent)objectToChange).DM_LogicalDesignator()}]";
            break;

            case TModificationKind.eModification_ChangeNetName:
                modDetails = ((INet)objectToChange).DM_FullNetName() + " -> " + ((INet)referenceObject).DM_FullNetName();
            break;

            case TModificationKind.eModification_ChangeNetColor:
            {
                // Colors are converted to text through the shared Delphi functions service so both
                // net colors read as names rather than raw values.
                var delphi = DelphiServiceConcentrator.Instance.DelphiFunctions();
                modDetails = $"[{((INet)objectToChange).DM_FullNetName()}] {delphi.ColorToHRString(((INet)objectToChange).DM_NetColor())} -> {delphi.ColorToHRString(((INet)referenceObject).DM_NetColor())}";
            }
            break;

            case TModificationKind.eModification_ChangeComponentClassName:
                modDetails = ((IObjectClass)objectToChange).DM_Name() + " -> " + ((IObjectClass)referenceObject).DM_Name();
            break;

            case TModificationKind.eModification_ChangeNetClassName:
                modDetails = ((IObjectClass)objectToChange).DM_Name() + " -> " + ((IObjectClass)referenceObject).DM_Name();
            break;

            // Positive-net changes compare member index 0 of each pair; the negative case below
            // compares index 1.
            case TModificationKind.eModification_ChangeDifferentialPairPositiveNetName:
                modDetails = ((IDifferentialPair)objectToChange).DM_Members(0) + " -> " + ((IDifferentialPair)referenceObject).DM_Members(0);
            break;

            case TModificationKind.eModification_ChangeDifferentialPairNegativeNetName:
                modDetails = ((IDifferentialPair)objectToChange).DM_Members(1) + " -> " + ((IDifferentialPair)referenceObject).DM_Members(1);
            break;

            case TModificationKind.cModificationKind_Rule_AddRoom:
                modDetails = GetStringForRooms();
            break;

            case TModificationKind.cModificationKind_Rule_DefinedByLogicalDocumentChange:
                // Each side shows the rule description followed by its first scope expression.
                modDetails = ((IRule)objectToChange).DM_Description() + " " + ((IRule)objectToChange).DM_Scope1Expression() + " -> " + ((IRule)referenceObject).DM_Description() + " " + ((IRule)referenceObject).DM_Scope1Expression();
            break;

            case TModificationKind.eModification_ChangeComponentKind:
                // DM_ComponentKind is used as an index into Consts.cComponentKinds, so the kind
                // value must be within that array's range.
                modDetails = Consts.cComponentKinds[((IComponent)objectToChange).DM_ComponentKind()] + " -> " + Consts.cComponentKinds[((IComponent)referenceObject).DM_ComponentKind()];
            break;

            case TModificationKind.eModification_ChangeComponentVaultGUID:
                modDetails = ((IPartProperties)objectToChange).DM_VaultGUID() + " -> " + ((IPartProperties)referenceObject).DM_VaultGUID();
            break;

            case TModificationKind.eModification_ChangeComponentItemGUID:
                modDetails = ((IPartProperties)objectToChange).DM_ItemGUID() + " -> " + ((IPartProperties)referenceObject).DM_ItemGUID();
            break;

            case TModificationKind.eModification_ChangeComponentRevisionGUID:
                modDetails = ((IPartProperties)objectToChange).DM_RevisionGUID() + " -> " + ((IPartProperties)referenceObject).DM_RevisionGUID();
            break;

            // Delegates to the helper that lists which of the three library-link GUIDs differ.
            case TModificationKind.eModification_ChangeManagedComponentLibraryLink:
                modDetails = GetStringForManagedComponentLibraryLinkChange();
            break;

            case TModificationKind.eModification_ChangeClassClusterClassName:
                modDetails = ((IObjectClassCluster)objectToChange).DM_Name() + " -> " + ((IObjectClassCluster)referenceObject).DM_Name();
            break;

            case TModificationKind.cModificationKind_SchDoc_PinChangeNet:
                // Starts with "<logical part designator>-<pin id> " and then the pin's current
                // logical net, or "[No Net]" when it has none.
                modDetails = ((INetItem)objectToChange).DM_LogicalPartDesignator() + "-" + ((INetItem)objectToChange).DM_Id() + " ";
                if (((INetItem)objectToChange).DM_OwnerNetLogical() == null)
                    modDetails += "[No Net]";
                else
                    modDetails += ((INetItem)objectToChange).DM_OwnerNetLogical().DM_FullNetName();

                modDetails += " -> ";
                // The target side depends on the reference: null gives "[No Net]", a net gives its
                // full name, and a pin gives its logical net's hidden name. Any other kind adds
                // nothing after the arrow.
                if (referenceObject == null)
                    modDetails += "[No Net]";
                else if (referenceObject.DM_ObjectKind() == TWorkspaceObjectId.eIdNet)
                    modDetails += ((INet)referenceObject).DM_FullNetName();
                else if (referenceObject.DM_ObjectKind() == TWorkspaceObjectId.eIdPin)
                    modDetails += ((INetItem)referenceObject).DM_OwnerNetLogical().DM_HiddenNetName();
                break;

            case TModificationKind.cModificationKind_SchDoc_PinChangeDesignator:
            {
                var pinToChange = (INetItem)objectToChange;
                var referencePin = (INetItem)referenceObject;
                modDetails = pinToChange.DM_ShortDescriptorString() + " -> " + referencePin.DM_ShortDescriptorString();
            }
            break;

            case TModificationKind.eModification_ChangePinSwapId_Pin:
                {
                    // get pin from other (original) sheet
                    INetItem originalPin = null;
                    // Finds the first pin on the component whose number matches the reference pin
                    // under StringUtils.SameText, to get the current value for the "old" side.
                    var firstComponent = (IComponent)objectToChange;
                    var cmd = (INetItem)referenceObject;
                    var pinsCount = firstComponent.DM_PinCount();
                    for (var i = 0; i < pinsCount; i++)
                    {
                        if (StringUtils.SameText(firstComponent.DM_Pins(i).DM_PinNumber(), cmd.DM_PinNumber()))
                        {
                            originalPin = firstComponent.DM_Pins(i);
                            break;
                        }
                    }
                    // With no matching pin only the reference pin's descriptor is shown. Otherwise
                    // the format is "<pin> <old electrical> -> <new electrical>".
                    if (originalPin == null)
                        modDetails = ((INetItem)referenceObject).DM_ShortDescriptorString();
                    else
                        modDetails = $"{((INetItem)referenceObject).DM_ShortDescriptorString()}  {originalPin.DM_ElectricalString()} -> {((INetItem)referenceObject).DM_ElectricalString()}";
            }
            break;

            case TModificationKind.eModification_ChangePinElectrical:
                modDetails = $"{((INetItem)objectToChange).DM_ShortDescriptorString()}  {((INetItem)objectToChange).DM_ElectricalString()} -> {((INetItem)referenceObject).DM_ElectricalString()}";
            break;

            case TModificationKind.cModificationKind_SchDoc_CompRenameDisplayMode:
                modDetails = ((IPart)objectToChange).DM_FullLogicalDesignatorForDisplay() + " -> " + ((IPart)referenceObject).DM_FullLogicalDesignatorForDisplay();
            break;

            case TModificationKind.cModificationKind_SchDoc_CompParameterSetVariant:
                modDetails = ((IPartProperties)referenceObject).DM_DesignItemID() + " -> " + ((IParameter)objectToChange).DM_NewValue();
            break;

            case TModificationKind.eModification_ChangePinName:
            {
                // Same pin lookup by number as the case above, but this case compares pin swap
                // ids.
                INetItem originalPin = null;
                var firstComponent = (IComponent)objectToChange;
                var cmd = (INetItem)referenceObject;
                var pinsCount = firstComponent.DM_PinCount();
                for (var i = 0; i < pinsCount; i++)
                {
                    if (StringUtils.SameText(firstComponent.DM_Pins(i).DM_PinNumber(), cmd.DM_PinNumber()))
                    {
                        originalPin = firstComponent.DM_Pins(i);
                        break;
                    }
                }
                if (originalPin == null)
                    modDetails = ((INetItem)referenceObject).DM_ShortDescriptorString();
                else
                    modDetails = $"{((INetItem)referenceObject).DM_ShortDescriptorString()} {originalPin.DM_PinSwapId()} -> {((INetItem)referenceObject).DM_PinSwapId()}";
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_PinChangePhysicalPartDesignator:
                modDetails = ((INetItem)objectToChange).DM_ShortDescriptorString() + " -> " + ((INetItem)referenceObject).DM_ShortDescriptorString();
            break;

            case TModificationKind.eModification_ChangeNoERC:
                // Prefers the pin's physical net, then its logical net; with neither, the text is
                // plain "NoERC".
                if (((INetItem)objectToChange).DM_OwnerNetPhysical() != null)
                    modDetails =
                        "NoERC on " + ((INetItem)objectToChange).DM_OwnerNetPhysical().DM_FullNetName();
                else if (((INetItem)objectToChange).DM_OwnerNetLogical() != null)
                    modDetails =
                        "NoERC on " + ((INetItem)objectToChange).DM_OwnerNetLogical().DM_FullNetName();
                else
                    modDetails = "NoERC";
            break;

            case TModificationKind.eModification_ChangePinPackageLength:
                {
                    // The unit starts as the TUnit default and is replaced only when the owner
                    // project's document is a schematic or a PCB.
                    var schUnit = default(TUnit);

                    var owner = ChangeManagerUtils.GetOwnerProject(this);
                    if (owner != null)
                    {
                        // Reads the data model inside BeginRead/EndRead; the finally block
                        // releases the read even if the lookup or cast throws.
                        owner.DM_DataModel().BeginRead();
                        try
                        {
                            // The document interface is looked up by the owner document's full
                            // path. A null owner document or a failed lookup leaves the default
                            // unit in place.
                            if (OwnerDocument != null && owner.DM_DataModel().FindDocumentInterfaceByPath(OwnerDocument.DM_FullPath(), out var obj))
                            {
                                switch (obj)
                                {
                                    case ISch_Document sch:
                                        schUnit = sch.GetState_Unit();
                                        break;
                                    case RT_PCB.IPCB_Board pcb:
                                        // A PCB document uses its display unit converted to a
                                        // schematic unit, so both document types feed the same
                                        // formatting below.
                                        schUnit = pcb.GetState_DisplayUnit().PcbUnitToSchUnit();
                                        break;
                                }
                            }
                        }
                        finally
                        {
                            owner.DM_DataModel().EndRead();
                        }
                    }

                    // The unit is passed through PinPackageLength_DefaultUnit before formatting,
                    // and the accuracy used for both lengths is chosen for that unit.
                    schUnit = RtSchUtils.PinPackageLength_DefaultUnit(schUnit);
                    modDetails =
                        $"{((INetItem) referenceObject).DM_ShortDescriptorString()}  {((INetItem) objectToChange).DM_PinPackageLength().CoordUnitToString(schUnit, RtSchUtils.PinPackageLength_Accuracy(schUnit))} -> {((INetItem) referenceObject).DM_PinPackageLength().CoordUnitToString(schUnit, RtSchUtils.PinPackageLength_Accuracy(schUnit))}";
                }
                break;
                
            case TModificationKind.cModificationKind_SchDoc_AddSdPin:
                // Add shows the new pin and the net taken from the reference pin; Remove shows the
                // pin and the net read from the same pin.
                modDetails = GetSystemDesignPinDescription((INetItem) objectToChange) + " to " + GetSystemDesignPinNetDescription((INetItem)referenceObject);
                break;

            case TModificationKind.cModificationKind_SchDoc_RemoveSdPin:
                modDetails = GetSystemDesignPinDescription((INetItem)objectToChange) + " from " + GetSystemDesignPinNetDescription((INetItem)objectToChange);
                break;

            case TModificationKind.cModificationKind_SchDoc_RenameSdPin:
                modDetails = GetChangeSystemDesignPinNetNameDescription((INetItem)objectToChange, (INetItem)referenceObject);
                break;

            case TModificationKind.cModificationKind_SchDoc_SwapSdPins:
                // Swap shows each pin with its net in parentheses on both sides of "<->".
                modDetails = GetSystemDesignPinSwapDescription((INetItem)objectToChange) + " <-> " + GetSystemDesignPinSwapDescription((INetItem)referenceObject);
                break;

            case TModificationKind.cModificationKind_SchDoc_MoveSdPin:
                // Move compares pin labels only; nets are not shown.
                modDetails = GetSystemDesignPinChangeDescription((INetItem)objectToChange) + " -> " + GetSystemDesignPinChangeDescription((INetItem)referenceObject);
                break;

            case TModificationKind.cModificationKind_SchDoc_ChangeFunctionUnitReference:
                modDetails = objectToChange.DM_ShortDescriptorString() + " -> " + referenceObject.DM_ShortDescriptorString();
                break;

            case TModificationKind.eModification_ChangePinPropagationDelay:
            {
                // Shows the reference pin descriptor, then the old and new propagation delays
                // converted with DelayToString.
                modDetails = $"{((INetItem) referenceObject).DM_ShortDescriptorString()}  {((INetItem) objectToChange).DM_PinPropagationDelay().DelayToString()} -> {((INetItem) referenceObject).DM_PinPropagationDelay().DelayToString()}";
            }
            break;

            case TModificationKind.eModification_ClearancesMatrix:
            {
                var objectAsClearancesMatrix = (IClearancesMatrix) objectToChange;
                var referenceMatrix = (IClearancesMatrix) referenceObject;
                string descriptorStr = String.Empty;

                // The "Same " prefix is decided by objectToChange alone and is added to both sides
                // of the text.
                if (objectAsClearancesMatrix.DM_SameNetClearances())
                {
                    descriptorStr = "Same ";
                }

                // Both sides show the matrix descriptor and its scope count, e.g. "Same X (scopes:
                // 2) -> Same Y (scopes: 3)".
                modDetails = $"{descriptorStr}{objectToChange.DM_ShortDescriptorString()} (scopes: {objectAsClearancesMatrix.DM_ScopesCount()}) -> {descriptorStr}{referenceObject.DM_ShortDescriptorString()} (scopes: {referenceMatrix.DM_ScopesCount()})";
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_DifferentialPairChange:
            {
                modDetails = ((IPinPair)objectToChange).DM_Name() + " -> " +
                             ((IPinPair)referenceObject).DM_Name();
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_SignalClass:
            {
                modDetails = ((IxSignalClass)objectToChange).DM_Name() + " -> " + ((IxSignalClass)referenceObject).DM_Name();
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_NetSetSignalClass:
                {
                    modDetails = ((IxNet)objectToChange).DM_Name() + " -> " + ((IxNet)referenceObject).DM_Name();
                }
                break;

            case TModificationKind.cModificationKind_SchDoc_NetSetNetClass:
                {
                    modDetails = ((IxNetClass)objectToChange).DM_Name() + " -> " + ((IxNetClass)referenceObject).DM_Name();
                }
                break;

            case TModificationKind.eModification_PinFunctions:
                {
                    modDetails = GetPinFunctionsChangeDescription();
                }
                break;

            case TModificationKind.eModification_ChangeConstraintManagerData:
            {
                modDetails = ((IConstraintManagerData)objectToChange).GetState_Name() + " -> " +
                             ((IConstraintManagerData)referenceObject).GetState_Name();
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_ChangeEntryDefinition:
            {
                modDetails = GetEntryDefinitionChangeDescription();
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_ChangeComponentDefinition:
            {
                modDetails = GetComponentDefinitionChangeDescription();
            }
            break;

            case TModificationKind.cModificationKind_SchDoc_ChangeConnectionDefinition:
            {
                modDetails = GetConnectionDefinitionChangeDescription();
            }
            break;

            case TModificationKind.cModificationKind_Sch_ChangeCompDescription:
            {
                modDetails = $"{((IPart) objectToChange).DM_ShortDescriptorString()}: {((IPart) objectToChange).DM_Comment()} -> {((IPart) referenceObject).DM_Comment()}";
            }
            break;

            default:
            // Unlisted kinds use the object's short descriptor, or the base description when there
            // is no object to change.
            if (objectToChange != null)
                    modDetails = objectToChange.DM_ShortDescriptorString();
                else
                    modDetails = base.GetAffectedObjectDescriptorString();
            break;
        }
            return modDetails;
        }

        /// <summary>
        /// Base document description plus, for some objects, the project the reference came from in
        /// parentheses.
        /// </summary>
        public override string GetAffectedDocumentDescriptorString()
        {
            #region Local Functions

            string GetAdvInfo()
            {
                string advInfo = String.Empty;
                // Extra info is added only when the changed object's owner document is a project.
                // The project name is then taken from the reference object, giving e.g. "Doc (From
                // X.PrjPcb)".
                if (objectToChange.DM_OwnerDocument() != null &&
                    objectToChange.DM_OwnerDocument().DM_ObjectKind() == TWorkspaceObjectId.DMObjects_Project)
                {
                    // GetProjectSafe returns null when the reference, its document or its project
                    // is missing; no text is added then.
                    var owningProj = GetProjectSafe(referenceObject);
                    if (owningProj != null)
                        advInfo = owningProj.DM_ProjectFileName();

                    if (!String.IsNullOrEmpty(advInfo))
                        advInfo = "From " + advInfo;
                }
                return advInfo;
            }
            #endregion

            string result = base.GetAffectedDocumentDescriptorString();
            string details = GetAdvInfo();
            if (!String.IsNullOrEmpty(details))
                result += " (" + details + ")";
            return result;
        }

        public override string GetDirectionDescriptorString()
        {
            return "In";
        }

        /// <summary>
        /// Loads the document for this mode and object before delegating, then returns the change
        /// helper's result as the outcome.
        /// </summary>
        public override bool ECO_Action(TECO_Mode aMode)
        {
            LoadDocument(aMode, objectToChange);
            // The helper gets the target document, mode, kind, both objects and the optional
            // update options, so the kind alone decides which property is copied.
            return DMObjectHelper.ECO_ChangeObject(TargetDocument, aMode, ModificationKind, objectToChange, referenceObject, updateParameterOptions);
        }

        /// <summary>
        /// Cross-probe pair: the first object is the one being changed and the second is the
        /// reference, matching the descriptors below.
        /// </summary>
        public override IDMObject GetState_CrossProbeObject1()
        {
            return objectToChange;
        }

        public override IDMObject GetState_CrossProbeObject2()
        {
            return referenceObject;
        }

        public override string GetCrossProbeDescriptor1()
        {
            // Label built from the object kind string, e.g. "<kind> To Change"; objectToChange
            // must not be null here.
            return objectToChange.DM_ObjectKindString() + " To Change";
        }

        public override string GetCrossProbeDescriptor2()
        {
            // Label "Reference <kind>"; referenceObject must not be null here.
            return "Reference " + referenceObject.DM_ObjectKindString();
        }

        /// <summary>
        /// Accessors exposing the two stored objects through IModification_ChangeObject.
        /// </summary>
        public IDMObject GetObjectToChange()
        {
            return objectToChange;
        }

        public IDMObject GetReferenceObject()
        {
            return referenceObject;
        }
        #region Static methods

        /// <summary>
        /// Null-tolerant: returns null when the object is null or has no owner document.
        /// </summary>
        static IDocument GetDocumentSafe(IDMObject aConnective)
        {
            return aConnective?.DM_OwnerDocument();
        }

        /// <summary>
        /// Chains through GetDocumentSafe, so a null object, document or project all yield null.
        /// </summary>
        static IProject GetProjectSafe(IDMObject aConnective)
        {
            return GetDocumentSafe(aConnective)?.DM_Project();
        }

        #endregion
    }
}

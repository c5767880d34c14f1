/*
 * Applies change requests that arrive through the IECO interface to one drawing document and its
 * logical model. Each public DM_ call takes a read lock on the project's data model, routes by
 * object type and modification kind to a handler, and turns any exception into an error box and a
 * false result. Every handler answers one of three modes: whether the change is supported, whether
 * it is valid for the given objects, or performing it through the document's command context,
 * usually inside a transaction followed by harness synchronization or a repaint. DM_Begin and
 * DM_End bracket a batch: they suspend drawing updates and own componentToEntriesCache, which pin
 * removal fills and pin addition reads, so pin additions that fall back on that cache need
 * DM_Begin to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;

using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.Eco.Creation;
using Melnotro.Designer.SystemDesign.External.Dxp;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interopability.Sd;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Infrastructure.Composition;

using RT_ClientServerInterface;

using RT_SystemDesign.ECO;

using RT_Workspace;

using Rt_UnifiedDataModel;

using static Melnotro.Designer.SystemDesign.Helpers.PathHelper;

using ComponentDefinition = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource.ComponentDefinition;
using DxpHelper = Melnotro.Designer.SystemDesign.External.Dxp.DxpHelper;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using Module = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Module;
using PinCreator = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp.PinCreator;

namespace
Melnotro.Designer.SystemDesign.Eco.Implementation
{
    /// <summary>
    /// Bound to a single drawing document for its whole life; the mode argument of every call
    /// decides whether the call only answers a question or edits the document.
    /// </summary>
    internal class EcoImplementer : IECO
    {
        /// <summary>
        /// Set once in the constructor; its logical document, command context, pages and current
        /// page are what every lookup and edit in this class works on.
        /// </summary>
        private readonly DrawingDocument drawingDocument;

        internal EcoImplementer(DrawingDocument drawingDocument)
        {
            this.drawingDocument = drawingDocument;
        }

        private DrawingDocument DrawingDocument
        {
            get
            {
                return drawingDocument;
            }
        }

        /// <summary>
        /// The logical model in which definitions, entries, components, modules and pins are looked
        /// up by id or by full id.
        /// </summary>
        private LogicalDocument LogicalDocument
        {
            get
            {
                return DrawingDocument.LogicalDocument;
            }
        }

        /// <summary>
        /// Lives only between Begin and End and is null outside a batch. Pin removal records a
        /// component's entries here before the pin goes, and pin addition reads them back when the
        /// component reports no entries of its own.
        /// </summary>
        private ComponentToEntriesCache componentToEntriesCache;

        /// <summary>
        /// Every edit goes through this context, either as executed commands or inside its
        /// Begin/Commit/Rollback transaction calls.
        /// </summary>
        private ICommandContext CommandContext
        {
            get
            {
                return DrawingDocument.CommandContext;
            }
        }

        /// <summary>
        /// Used both as the key for finding the owning project and as the document name attached to
        /// workspace messages.
        /// </summary>
        private string DocumentFileName
        {
            get
            {
                return LogicalDocument.FileName;
            }
        }

        //Sdc FileName -> Project -> DataModel
        private IUnifiedDataModel GetDataModel()
        {
            // The project is found by this document's file name; when none is found the exception
            // below is thrown, and PerformWithBeginEndReadModel turns it into an error box and a
            // false result.
            var project = EdpHelper.GetProjectByDocumentFileName(DocumentFileName);
            if (project == null)
            {
                throw new Exception($"Can't to get the project for document file name '{DocumentFileName}'.");
            }
            return project.DM_DataModel();
        }

        /// <summary>
        /// Adds a line to the workspace message list, tagged with this document's file name. When
        /// there is no workspace or no messages manager it returns quietly, so a failing validation
        /// still returns false, only without a message.
        /// </summary>
        private void Message(string messageClass, string messageText, int imageIndex)
        {
            var messages = DxpHelper.Workspace?.DM_MessagesManager();
            if (messages == null) return;

            messages.AddMessage(messageClass, messageText, "SystemDesigner", DocumentFileName, "", "",
                imageIndex, false, "", "");
        }

        /// <summary>
        /// Used by the pin-to-net validation to say why an add or remove was refused.
        /// </summary>
        private void MessageError(string messageClass, string messageText)
        {
            Message(messageClass, messageText, 8);
        }

        /// <summary>
        /// Brackets the handler with BeginRead and EndRead on the project's data model. EndRead
        /// sits in a finally block, so the read lock is released even when the handler throws. Any
        /// exception, including a missing project, a failed cast or a failed First lookup in a
        /// handler, is shown in a modal error box and reported to the caller as false instead of
        /// propagating.
        /// </summary>
        private bool PerformWithBeginEndReadModel(Func<bool> func)
        {
            try
            {
                var dataModel = GetDataModel();
                dataModel.BeginRead();
                try
                {
                    return func();
                }
                finally
                {
                    dataModel.EndRead();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show($"ECO error: {e}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Filled by composition import. This property satisfies the imports of the command builder
        /// used when removing components from a module, while the field below serves the object
        /// creator used when adding a component to a module.
        /// </summary>
        [Import]
        protected IComponentCompositionService ComponentCompositionService { get; set; }

        [Import]
        private IComponentCompositionService componentCompositionService;

        /// <summary>
        /// Builds the property-setting commands used by almost every perform path here, and by the
        /// editors, the conflict manager and the command builder created below, so it has to be
        /// imported before any perform call.
        /// </summary>
        [Import]
        private IPropertyCommandService propertyCommandService;

        //IECO
        public void DM_Begin()
        {
            // Starts a batch: drawing updates are suspended and a fresh entries cache is built
            // until DM_End.
            Begin();
        }

        /// <summary>
        /// Closes the batch opened by DM_Begin; calls are expected to come in pairs, because End
        /// resumes drawing updates and drops the cache.
        /// </summary>
        public void DM_End()
        {
            End();
        }

        /// <summary>
        /// Each DM_ entry point wraps its handler in a lambda so the read lock and the error
        /// handling apply the same way everywhere; the result is the handler's answer for the
        /// requested mode.
        /// </summary>
        public bool DM_AddObject(TECO_Mode argMode, IDMObject argReferenceObject)
        {
            Func<bool> action = () => AddObject(argMode, argReferenceObject);
            return PerformWithBeginEndReadModel(action);
        }

        public bool DM_RemoveObject(TECO_Mode argMode, IDMObject argObjectToRemove)
        {
            Func<bool> action = () => RemoveObject(argMode, argObjectToRemove);
            return PerformWithBeginEndReadModel(action);
        }

        public bool DM_AddMemberToObject(TECO_Mode argMode, IDMObject argReferenceMember, IDMObject argReferenceParent,
            IDMObject argTargetParent)
        {
            Func<bool> action = () => AddMemberToObject(argMode, argReferenceMember, argReferenceParent, argTargetParent);
            return PerformWithBeginEndReadModel(action);
        }

        public bool DM_RemoveMemberFromObject(TECO_Mode argMode, IDMObject argMemberObject, IDMObject argParentObject)
        {
            Func<bool> action = () => RemoveMemberFromObject(argMode, argMemberObject, argParentObject);
            return PerformWithBeginEndReadModel(action);
        }

        public bool DM_ChangeObject(TECO_Mode argMode, TModificationKind argKind, IDMObject argObjectToChange,
            IDMObject argReferenceObject, IUpdateParameterOptions argUpdateParameterOptions)
        {
            Func<bool> action = () =>
                ChangeObject(argMode, argKind, argObjectToChange, argReferenceObject, argUpdateParameterOptions);
            return PerformWithBeginEndReadModel(action);
        }

        /// <summary>
        /// Only component definitions and connection definitions can be added; any other object
        /// answers false in every mode, without the mode being checked.
        /// </summary>
        private bool AddObject(TECO_Mode mode, IDMObject referenceObject)
        {
            if (referenceObject is IDM_SystemDesignComponentDefinition referenceComponentDefinition)
            {
                return AddComponent(mode, referenceComponentDefinition);
            }
            else if (referenceObject is IDM_SystemDesignConnectionDefinition referenceConnectionDefinition)
            {
                return AddConnection(mode, referenceConnectionDefinition);
            }
            return false;
        }

        /// <summary>
        /// The module test comes first, then the component definition, then the connection
        /// definition, so an object implementing several of these interfaces is handled by the
        /// first one that matches.
        /// </summary>
        private bool RemoveObject(TECO_Mode mode, IDMObject objectToRemove)
        {
            if (objectToRemove is IDM_SystemDesignModule moduleToRemove)
            {
                return RemoveModule(mode, moduleToRemove);
            }
            else if (objectToRemove is IDM_SystemDesignComponentDefinition definitionToRemove)
            {
                return RemoveComponent(mode, definitionToRemove);
            }
            else if (objectToRemove is IDM_SystemDesignConnectionDefinition connectionToRemove)
            {
                return RemoveConnection(mode, connectionToRemove);
            }
            return false;
        }

        /// <summary>
        /// Routing goes by the target parent first; the type of the reference member matters only
        /// when the target is neither a module nor a component, and then a component member goes to
        /// the project-level AddComponent overload.
        /// </summary>
        private bool AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
            IDMObject targetParent)
        {
            if (targetParent is IDM_SystemDesignModule targetModule)
            {
                return AddMemberToModule(mode, referenceMember, referenceParent, targetModule);
            }
            else if (targetParent is IComponent targetComponent)
            {
                return AddMemberToComponent(mode, referenceMember, referenceParent, targetComponent);
            }
            else if (referenceMember is IComponent referenceComponent)
            {
                return AddComponent(mode, referenceComponent, referenceParent, targetParent);
            }
            return false;
        }

        /// <summary>
        /// A parent that is neither a module nor a component yields false in every mode.
        /// </summary>
        private bool RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentObject)
        {
            if (parentObject is IDM_SystemDesignModule parentModule)
            {
                return RemoveMemberFromModule(mode, memberObject, parentModule);
            }
            else if (parentObject is IComponent parentComponent)
            {
                return RemoveMemberFromComponent(mode, memberObject, parentComponent);
            }
            return false;
        }

        /// <summary>
        /// The kind checks for functional blocks and pins come before the type checks, so those
        /// kinds win whatever the object's type. Modules and components are then picked by type,
        /// and the three definition kinds come last with direct casts, which throw
        /// InvalidCastException for a wrong object; the wrapper reports that as an error and false.
        /// </summary>
        private bool ChangeObject(TECO_Mode mode, TModificationKind kind, IDMObject objectToChange,
            IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            if (kind == TModificationKind.eModification_ChangeSystemDesignFunctionalBlock)
            {
                // The direct cast means a functional-block change on an object that is not an
                // IDM_SystemDesignObject throws rather than returning false.
                return ChangeFunctionalBlock(mode, kind, (IDM_SystemDesignObject)objectToChange, referenceObject,
                    updateParameterOptions);
            }
            else if (CollectionHelper.InSet(kind, new[]{TModificationKind.eModification_AddSystemDesignPinToNet,
                                                        TModificationKind.eModification_RemoveSystemDesignPinFromNet}))
            {
                // Adding a pin to a net and removing it share one handler; the kind only changes
                // what validation demands, while performing always copies the reference's net
                // name, which validation requires to be empty for a removal.
                return AddOrRemovePinToOrFromNet(mode, kind, objectToChange, referenceObject,
                    updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_ChangeSystemDesignPinNetName)
            {
                return ChangePinNetName(mode, objectToChange, referenceObject, updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_SystemDesignPinSwap)
            {
                return SwapPins(mode, objectToChange, referenceObject, updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_ChangeSystemDesignPin)
            {
                return ChangePin(mode, objectToChange, referenceObject, updateParameterOptions);
            }
            else if (objectToChange is IDM_SystemDesignModule changeModule)
            {
                return ChangeModule(mode, kind, changeModule, referenceObject, updateParameterOptions);
            }
            else if (objectToChange is IComponent changeComponent)
            {
                return ChangeComponent(mode, kind, changeComponent, referenceObject, updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_ChangeSystemDesignEntryDefinition)
            {
                return ChangeEntryDefinition(mode, kind, (IDM_SystemDesignEntryDefinition)objectToChange,
                    referenceObject, updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_ChangeSystemDesignComponentDefinition)
            {
                return ChangeComponentDefinition(mode, kind, (IDM_SystemDesignComponentDefinition)objectToChange,
                    referenceObject, updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_ChangeSystemDesignConnectionDefinition)
            {
                return ChangeConnectionDefinition(mode, kind, (IDM_SystemDesignConnectionDefinition)objectToChange,
                    referenceObject, updateParameterOptions);
            }
            return false;
        }

        /// <summary>
        /// A support check needs a reference entry definition with the same termination type,
        /// validation needs only the type and a non-null target, and performing copies the
        /// reference's values through PerformChangeDefinition.
        /// </summary>
        private bool ChangeEntryDefinition(TECO_Mode mode, TModificationKind kind,
            IDM_SystemDesignEntryDefinition entryToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                // Only the support check compares termination types; a reference entry whose
                // termination type differs is unsupported even though validation alone would
                // accept it.
                return referenceObject is IDM_SystemDesignEntryDefinition referenceEntryDefinition &&
                    entryToChange.DM_GetTerminationType() == referenceEntryDefinition.DM_GetTerminationType();
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return referenceObject is IDM_SystemDesignEntryDefinition && entryToChange != null;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                // The logical entry is found by the sd id the data model object carries, not by
                // its unique id as modules and components are.
                return PerformChangeDefinition<EntryDefinition>(entryToChange.DM_GetSdId(), referenceObject,
                    UpdateEntry);
            }
            else
            {
                // Any other mode is an error rather than false; the exception reaches the wrapper,
                // which shows it and returns false.
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Copies only the matched harness id and the designator; all other entry properties are
        /// left alone. A reference of the wrong type returns false, which makes
        /// PerformChangeDefinition skip the harness synchronization.
        /// </summary>
        private bool UpdateEntry(IDMObject referenceObject, EntryDefinition entryToChange)
        {
            if (referenceObject is not IDM_SystemDesignEntryDefinition referenceEntryDefinition)
            {
                return false;
            }

            // The values are assigned directly rather than through property commands, inside the
            // transaction PerformChangeDefinition has opened.
            entryToChange.MatchedHarnessId = referenceEntryDefinition.DM_GetMatchingIdHar();
            entryToChange.Designator = referenceEntryDefinition.DM_GetDesignator();
            return true;
        }

        /// <summary>
        /// Same pattern as the entry case: the support check also compares termination types,
        /// validation only the reference's type, and performing goes through
        /// PerformChangeDefinition with UpdateComponent.
        /// </summary>
        private bool ChangeComponentDefinition(TECO_Mode mode, TModificationKind kind,
            IDM_SystemDesignComponentDefinition componentToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return referenceObject is IDM_SystemDesignComponentDefinition referenceComponentDefinition &&
                    componentToChange.DM_GetTerminationType() == referenceComponentDefinition.DM_GetTerminationType();
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return referenceObject is IDM_SystemDesignComponentDefinition;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeDefinition<ComponentDefinition>(componentToChange.DM_GetSdId(), referenceObject,
                    UpdateComponent);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Copies the library identity of the reference definition (item, vault, source library and
        /// database table) onto the logical definition, then the comment and design item id, whose
        /// source depends on whether the reference is a link object.
        /// </summary>
        private bool UpdateComponent(IDMObject referenceObject, ComponentDefinition componentToChange)
        {
            if (referenceObject is not IDM_SystemDesignComponentDefinition referenceDefinition)
            {
                return false;
            }

            componentToChange.ItemGUID = referenceDefinition.DM_GetItemGUID();
            componentToChange.VaultGUID = referenceDefinition.DM_GetVaultGUID();
            componentToChange.SourceLibraryName = referenceDefinition.DM_GetSourceLibraryName();
            componentToChange.DatabaseTableName = referenceDefinition.DM_GetDatabaseTableName();
            // Derived from the vault GUID just copied, so it always matches the new value: a null
            // or empty vault GUID gives false, any other string gives true.
            componentToChange.IsManaged = !string.IsNullOrEmpty(componentToChange.VaultGUID);
            // A link object supplies the comment and the revision id separately; otherwise the
            // single design item id fills both fields.
            if (referenceDefinition is ILinkObject linkObject)
            {
                componentToChange.Comment = linkObject.DM_Comment();
                componentToChange.DesignItemId = linkObject.DM_RevisionId();
            }
            else
            {
                // Without a link, the reference's design item id stands for its comment.
                componentToChange.Comment = referenceDefinition.DM_GetDesignItemId();
                componentToChange.DesignItemId = referenceDefinition.DM_GetDesignItemId();
            }
            return true;
        }

        /// <summary>
        /// Removal is always supported and valid; performing it does not delete the definition from
        /// its harness but empties it, with a null reference object because nothing is copied.
        /// </summary>
        private bool RemoveComponent(TECO_Mode mode, IDM_SystemDesignComponentDefinition componentToRemove)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeDefinition<ComponentDefinition>(componentToRemove.DM_GetSdId(), null,
                    PerformRemoveComponent);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// The definition stays in the harness. ClearPart drops its part, and the entry it belongs
        /// to, when there is one, loses its harness match; the reference parameter is ignored.
        /// </summary>
        private bool PerformRemoveComponent(IDMObject _, ComponentDefinition componentToRemove)
        {
            componentToRemove.ClearPart();
            var entryDefinition = componentToRemove.GetEntryDefinition();
            if (entryDefinition != null)
            {
                // An empty string, not null, is what marks the entry as unmatched here.
                entryDefinition.MatchedHarnessId = string.Empty;
            }
            return true;
        }

        /// <summary>
        /// Support depends on the mapped entry existing, validation always passes, and performing
        /// fills in an existing component definition rather than creating one.
        /// </summary>
        private bool AddComponent(TECO_Mode mode, IDM_SystemDesignComponentDefinition componentToAdd)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportAddComponent(componentToAdd);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformAddComponent(componentToAdd);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// A negative mapped entry id means no mapping: for example -1 returns false without any
        /// lookup. Otherwise the item found under that id must be an EntryDefinition.
        /// </summary>
        private bool CheckSupportAddComponent(IDM_SystemDesignComponentDefinition componentToAdd)
        {
            var mappedEntryId = componentToAdd.DM_GetMappedEntryId();
            if (mappedEntryId < 0)
            {
                return false;
            }
            return LogicalDocument.FindItemById(mappedEntryId) is EntryDefinition;
        }

        /// <summary>
        /// Adding does not create a definition. The component definition already tied to the mapped
        /// entry in that entry's harness is overwritten from the reference through UpdateComponent.
        /// The direct cast relies on the support check having confirmed the entry; a wrong item
        /// type throws and the wrapper reports it.
        /// </summary>
        private bool PerformAddComponent(IDM_SystemDesignComponentDefinition componentToAdd)
        {
            var entry = (EntryDefinition)LogicalDocument.FindItemById(componentToAdd.DM_GetMappedEntryId());
            if (entry.Owner is not HarnessDefinition harnessDefinition)
            {
                return false;
            }
            // If several definitions point at the same entry, the first in harness order is used;
            // if none do, the add fails with false.
            var definition = harnessDefinition.ComponentDefinitions.FirstOrDefault(c => c.EntryDefinitionId == entry.Id);
            if (definition == null)
            {
                return false;
            }
            return PerformChangeDefinition<ComponentDefinition>(definition.Id, componentToAdd, UpdateComponent);
        }

        /// <summary>
        /// Always supported; validation only needs the reference to be a connection definition, and
        /// performing rewrites the logical definition from it.
        /// </summary>
        private bool ChangeConnectionDefinition(TECO_Mode mode, TModificationKind kind,
            IDM_SystemDesignConnectionDefinition connectionToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return referenceObject is IDM_SystemDesignConnectionDefinition;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeDefinition<ConnectionEntriesConnectionDefinition>(connectionToChange.DM_GetSdId(),
                    referenceObject, UpdateConnection);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Replaces the connection list rather than merging into it: Entry1 and Entry2 are copied,
        /// the list is cleared, and every pair the reference reports is added again. Indices where
        /// DM_GetConnection returns false are skipped; with a count of 3 and index 1 failing, two
        /// pairs remain.
        /// </summary>
        private bool UpdateConnection(IDMObject referenceObject, ConnectionEntriesConnectionDefinition connectionToChange)
        {
            if (referenceObject is not IDM_SystemDesignConnectionDefinition referenceDefinition)
            {
                return false;
            }

            connectionToChange.Entry1 = referenceDefinition.DM_GetMappedEntry1();
            connectionToChange.Entry2 = referenceDefinition.DM_GetMappedEntry2();
            connectionToChange.Connections.Clear();
            // The two strings are reused across iterations as ref slots; a pair is only added when
            // the call reports success, so values from a failed call are not stored.
            var connectionId1 = string.Empty;
            var connectionId2 = string.Empty;
            var count = referenceDefinition.DM_GetConnectionCount();
            for (int i = 0; i < count; i++)
            {
                if (referenceDefinition.DM_GetConnection(i, ref connectionId1, ref connectionId2))
                {
                    connectionToChange.Connections.Add((connectionId1, connectionId2));
                }
            }
            return true;
        }

        /// <summary>
        /// Always supported and valid; unlike component removal, performing actually takes the
        /// connection definition out of its harness.
        /// </summary>
        private bool RemoveConnection(TECO_Mode mode, IDM_SystemDesignConnectionDefinition connectionToRemove)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeDefinition<ConnectionEntriesConnectionDefinition>(connectionToRemove.DM_GetSdId(), null,
                    PerformRemoveConnection);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        private bool PerformRemoveConnection(IDMObject _, ConnectionEntriesConnectionDefinition connectionToRemove)
        {
            if (connectionToRemove.Owner is not HarnessDefinition harnessDefinition)
            {
                return false;
            }
            // The harness captured by PerformChangeDefinition before this removal is the one that
            // is synchronized and repainted afterwards.
            harnessDefinition.RemoveItem(connectionToRemove);
            return true;
        }

        /// <summary>
        /// Support depends on both mapped entries existing, validation always passes, and
        /// performing creates a new connection definition.
        /// </summary>
        private bool AddConnection(TECO_Mode mode, IDM_SystemDesignConnectionDefinition connectionToAdd)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportAddConnection(connectionToAdd);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return true;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformAddConnection(connectionToAdd);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Both mapped ids must be non-negative and both must resolve to entry definitions; a pair
        /// such as 5 and -1 fails before any lookup.
        /// </summary>
        private bool CheckSupportAddConnection(IDM_SystemDesignConnectionDefinition connectionToAdd)
        {
            var mappedEntry1 = connectionToAdd.DM_GetMappedEntry1();
            var mappedEntry2 = connectionToAdd.DM_GetMappedEntry2();
            if (mappedEntry1 < 0 || mappedEntry2 < 0)
            {
                return false;
            }
            return LogicalDocument.FindItemById(mappedEntry1) is EntryDefinition &&
                LogicalDocument.FindItemById(mappedEntry2) is EntryDefinition;
        }

        /// <summary>
        /// The harness is taken from the owner of the first mapped entry only; the second entry is
        /// not looked up here. The new definition gets an id from the entry's document, its content
        /// from Import, and is added to that harness inside a transaction.
        /// </summary>
        private bool PerformAddConnection(IDM_SystemDesignConnectionDefinition connectionToAdd)
        {
            if (LogicalDocument.GetItemById(connectionToAdd.DM_GetMappedEntry1()) is not EntryDefinition entry1 ||
                entry1.Owner is not HarnessDefinition harnessDefinition)
            {
                return false;
            }
            // Stays false unless AddItem completed; an exception rolls the transaction back and is
            // rethrown to the wrapper.
            var ok = false;
            CommandContext.BeginTransaction();
            try
            {
                var definition = new ConnectionEntriesConnectionDefinition(entry1.Document.GenObjectId());
                definition.Import(connectionToAdd);
                // The order is the count before adding, so a harness with 4 connection definitions
                // gives the new one order 4.
                definition.Order = harnessDefinition.ConnectionEntriesConnectionDefinitions.Count();
                harnessDefinition.AddItem(definition);
                ok = true;
                CommandContext.CommitTransaction();
            }
            catch
            {
                CommandContext.RollbackTransaction();
                throw;
            }
            // Synchronization and the repaint of the current page happen after the commit, outside
            // the transaction.
            if (ok)
            {
                harnessDefinition.SynchronizeAll(propertyCommandService);
                DrawingDocument.CurrentPage.InvalidateVisual();
            }
            return ok;
        }

        /// <summary>
        /// Shared by the change and removal paths for entries, component definitions and connection
        /// definitions. It resolves the object by id, requires it to be of type T and owned by a
        /// HarnessDefinition, runs the action inside one transaction, and rolls back and rethrows
        /// if the action throws. After a commit whose action returned true, the harness is
        /// synchronized and the current page repainted.
        /// </summary>
        private bool PerformChangeDefinition<T>(int edpObjectId, IDMObject referenceObject,
            Func<IDMObject, T, bool> action)
            where T : BaseLogicalObject
        {
            // Either condition failing returns false before any transaction starts; for example an
            // id that resolves to an EntryDefinition while T is ComponentDefinition fails the type
            // pattern.
            if (LogicalDocument.GetItemById(edpObjectId) is not T definitionToChange ||
                definitionToChange.Owner is not HarnessDefinition harnessDefinition)
            {
                return false;
            }
            var ok = false;
            CommandContext.BeginTransaction();
            try
            {
                // The action's result only decides whether synchronization follows; the
                // transaction is committed even when the action returns false.
                ok = action(referenceObject, definitionToChange);
                CommandContext.CommitTransaction();
            }
            catch
            {
                CommandContext.RollbackTransaction();
                throw;
            }
            if (ok)
            {
                harnessDefinition.SynchronizeAll(propertyCommandService);
                DrawingDocument.CurrentPage.InvalidateVisual();
            }
            return true;
        }

        /// <summary>
        /// Drawing updates are suspended for the whole batch, and the cache is rebuilt from the
        /// logical document each time so nothing from an earlier batch carries over.
        /// </summary>
        private void Begin()
        {
            DrawingDocument.BeginUpdate();
            componentToEntriesCache = new ComponentToEntriesCache(DrawingDocument.LogicalDocument);
        }

        /// <summary>
        /// Resumes drawing updates and drops the cache; a pin addition after this point cannot fall
        /// back on entries recorded during the batch.
        /// </summary>
        private void End()
        {
            DrawingDocument.EndUpdate();
            componentToEntriesCache = null;
        }

        /// <summary>
        /// A logical block matches a data model block when its full id equals the other's unique
        /// id; string.Equals with two strings compares ordinally and case-sensitively.
        /// </summary>
        private bool BlocksEquals(FunctionalBlock block, IDM_SystemDesignObject edpBlock)
        {
            return string.Equals((block.GetIdFull()), edpBlock.DM_UniqueId());
        }

        /// <summary>
        /// First throws InvalidOperationException when no block matches; the wrapper turns that
        /// into an error and false.
        /// </summary>
        private FunctionalBlock GetFunctionalBlockByEdpBlock(IDM_SystemDesignObject edpBlock,
            IEnumerable<FunctionalBlock> blocks)
        {
            return blocks.Where(b => BlocksEquals(b, edpBlock)).First();
        }

        /// <summary>
        /// Searches every functional block among the document's objects.
        /// </summary>
        private FunctionalBlock GetFunctionalBlockByEdpBlock(IDM_SystemDesignObject edpBlock,
            LogicalDocument document)
        {
            return GetFunctionalBlockByEdpBlock(edpBlock, document.DocumentObjects.OfType<FunctionalBlock>());
        }

        /// <summary>
        /// Searches only the blocks that belong to the given module.
        /// </summary>
        private FunctionalBlock GetFunctionalBlockByEdpBlock(IDM_SystemDesignObject edpBlock,
            Module module)
        {
            return GetFunctionalBlockByEdpBlock(edpBlock, module.FunctionalBlocks);
        }

        /// <summary>
        /// Builds a new block from the reference member using the document's id generator; a null
        /// result means it could not be built and gives false. The block is added through an add
        /// command on the module's FunctionalBlocks collection, executed in the command context.
        /// </summary>
        private bool PerformAddFunctionalBlockToModule(IDMObject referenceMember, IDMObject referenceParent,
            Module module)
        {
            var block = FunctionalBlockCreator.CreateBlock(referenceMember, LogicalDocument.GenObjectId);
            if (block == null)
            {
                return false;
            }
            CommandContext.Execute(new AddOrRemoveLogicalObjectCommand<FunctionalBlock>(module, block,
                AddOrRemoveOperation.Add, nameof(module.FunctionalBlocks)));
            return true;
        }

        /// <summary>
        /// The block is looked up inside this module only, so a block that belongs to a different
        /// module makes First throw.
        /// </summary>
        private bool PerformRemoveFunctionalBlockFromModule(IDM_SystemDesignObject memberObject, Module module)
        {
            var functionalBlock = GetFunctionalBlockByEdpBlock(memberObject, module);
            CommandContext.Execute(new AddOrRemoveLogicalObjectCommand<FunctionalBlock>(module, functionalBlock,
                AddOrRemoveOperation.Remove, nameof(module.FunctionalBlocks)));
            return true;
        }

        /// <summary>
        /// Copies the designator and title from the reference block through property commands and
        /// returns true when at least one of them changed; with the same designator and a new title
        /// the result is true.
        /// </summary>
        private bool PerformChangeFunctionalBlock(
            TModificationKind kind,
            FunctionalBlock blockToChange,
            FunctionalBlock referenceBlock,
            IUpdateParameterOptions updateParameterOptions)
        {
            var everyChanged = false;
            if (kind == TModificationKind.eModification_ChangeSystemDesignFunctionalBlock)
            {
                // The |= operator does not short-circuit, so the title is still set when the
                // designator has already changed.
                everyChanged |= propertyCommandService.SetProperty(blockToChange, referenceBlock.Designator,
                    (FunctionalBlock b3) => b3.Designator, CommandContext);
                everyChanged |= propertyCommandService.SetProperty(blockToChange, referenceBlock.Title,
                    (FunctionalBlock b4) => b4.Title, CommandContext);
            }

            return everyChanged;
        }

        /// <summary>
        /// The reference block is built without an id generator and serves only as a source of
        /// values. The target is found among all blocks of the document, and both property changes
        /// sit in one transaction, so they commit or roll back together.
        /// </summary>
        private bool PerformChangeFunctionalBlock(
            TModificationKind kind,
            IDM_SystemDesignObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            var referenceBlock = FunctionalBlockCreator.CreateBlock(referenceObject);
            if (referenceBlock == null)
            {
                return false;
            }

            var blockToChange = GetFunctionalBlockByEdpBlock(objectToChange, LogicalDocument);
            var allPerformed = false;
            CommandContext.BeginTransaction();
            try
            {
                allPerformed = PerformChangeFunctionalBlock(kind, blockToChange, referenceBlock, updateParameterOptions);
                CommandContext.CommitTransaction();
            }
            catch
            {
                CommandContext.RollbackTransaction();
                throw;
            }
            return allPerformed;
        }

        private bool ValidateChangeFunctionalBlock(
            TModificationKind kind,
            IDM_SystemDesignObject blockToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Valid only for the functional block kind with a reference that is a component or a
            // sheet symbol.
            return kind == TModificationKind.eModification_ChangeSystemDesignFunctionalBlock &&
                (referenceObject is IComponent || referenceObject is ISheetSymbol);
        }

        private bool CheckSupportChangeFunctionalBlock(
            TModificationKind kind,
            IDM_SystemDesignObject blockToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // The support check looks only at the kind, not at the objects.
            return CollectionHelper.InSet(kind, new[] { TModificationKind.eModification_ChangeSystemDesignFunctionalBlock });
        }

        private bool ChangeFunctionalBlock(
            TECO_Mode mode,
            TModificationKind kind,
            IDM_SystemDesignObject blockToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Same three-mode routing as the other handlers; modes outside the three throw.
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportChangeFunctionalBlock(
                    kind,
                    blockToChange,
                    referenceObject,
                    updateParameterOptions);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateChangeFunctionalBlock(
                    kind,
                    blockToChange,
                    referenceObject,
                    updateParameterOptions);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeFunctionalBlock(
                    kind,
                    blockToChange,
                    referenceObject,
                    updateParameterOptions);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        private bool ModulesEquals(Module module, IDM_SystemDesignModule edpModule)
        {
            // Modules match on full id against the data model's unique id, compared ordinally.
            return string.Equals(module.GetIdFull(), edpModule.DM_UniqueId());
        }

        private Module GetDocumentModuleByEdpModule(IDM_SystemDesignModule edpModule)
        {
            // First throws when the document has no matching module, which the wrapper reports.
            return LogicalDocument.Modules.Where(m => ModulesEquals(m, edpModule)).First();
        }

        /// <summary>
        /// Scans every item on every page for the module item whose logical object is this module
        /// by reference. If the module is drawn on several pages the first one found is returned;
        /// if it is on none, First throws.
        /// </summary>
        private ModuleDocumentItem GetGraphicalModuleByLogicalModule(Module module)
        {
            return DrawingDocument.
                Pages.
                SelectMany(page => page.Items).
                OfType<ModuleDocumentItem>().
                Where(m => m.LogicalObject == module).
                First();
        }

        /// <summary>
        /// Same page scan as for modules, but for module entry items, used when removing the entry
        /// graphics of a component.
        /// </summary>
        private ModuleEntryDocumentItem GetGraphicalModuleEntryByLogicalModuleEntry(ModuleEntry moduleEntry)
        {
            return DrawingDocument.
                Pages.
                SelectMany(page => page.Items).
                OfType<ModuleEntryDocumentItem>().
                Where(m => m.LogicalObject == moduleEntry).
                First();
        }

        /// <summary>
        /// Removing a module does not delete it from the document; it clears its board file name
        /// and source project in one transaction and returns true if either value changed.
        /// </summary>
        private bool PerformRemoveModule(IDM_SystemDesignModule edpModule)
        {
            var module = GetDocumentModuleByEdpModule(edpModule);
            var everyChanged = false;
            CommandContext.BeginTransaction();
            try
            {
                // SetProperty stands to the left of || so it runs even after an earlier change;
                // when both values are already null the result is false.
                everyChanged = propertyCommandService.SetProperty(module, null,
                    (Module m2) => m2.Source.BoardFileName, CommandContext) || everyChanged;
                everyChanged = propertyCommandService.SetProperty(module, null,
                    (Module m3) => m3.Source.SourceProject, CommandContext) || everyChanged;
                CommandContext.CommitTransaction();
            }
            catch
            {
                CommandContext.RollbackTransaction();
                throw;
            }
            return everyChanged;
        }

        /// <summary>
        /// Valid only when the document holds a module whose full id equals the data model module's
        /// unique id.
        /// </summary>
        private bool ValidateRemoveModule(IDM_SystemDesignModule moduleToRemove)
        {
            var moduleToRemoveUniqueId = moduleToRemove.DM_UniqueId();
            return LogicalDocument.Modules.Any(m => string.Equals(m.GetIdFull(), moduleToRemoveUniqueId));
        }

        private bool CheckSupportRemoveModule(IDM_SystemDesignModule moduleToRemove)
        {
            return true;
        }

        /// <summary>
        /// Support is always granted; validation needs the module to exist, and performing clears
        /// its board link.
        /// </summary>
        private bool RemoveModule(TECO_Mode mode, IDM_SystemDesignModule moduleToRemove)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportRemoveModule(moduleToRemove);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateRemoveModule(moduleToRemove);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformRemoveModule(moduleToRemove);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// The board is stored as a path relative to the drawing document's file; a null board
        /// stores null, which clears the link.
        /// </summary>
        private bool SetModuleBoard(Module module, IDocument board)
        {
            var value = board == null ? null : GetRelativePath(DrawingDocument.FileName, board.DM_FullPath());
            return propertyCommandService.SetProperty(module, value,
                (Module m) => m.Source.BoardFileName, CommandContext);
        }

        /// <summary>
        /// The project's first board becomes the module's board; with no boards the value is null
        /// and the link is cleared.
        /// </summary>
        private bool SetModuleBoardByDefault(Module module, IProject edpProject)
        {
            var fileDocument = EdpObjectHelper.GetBoards(edpProject).FirstOrDefault();
            return SetModuleBoard(module, fileDocument);
        }

        /// <summary>
        /// The stored relative path is turned back into an absolute one against the drawing
        /// document and compared with SameText to each board's full path in the project.
        /// </summary>
        private bool IsModuleBoardInProject(Module module, IProject edpProject)
        {
            var moduleBoardFileNameAbsolute =
                GetAbsolutePath(DrawingDocument.FileName, module.Source.BoardFileName);
            return EdpObjectHelper.GetBoards(edpProject).Any(b => moduleBoardFileNameAbsolute.SameText(b.DM_FullPath()));
        }

        /// <summary>
        /// An existing board that is set and belongs to the referenced project is kept, returning
        /// false for no change; otherwise the module gets the project's first board. For example an
        /// empty board name, or one naming a board outside the project, is replaced.
        /// </summary>
        private bool PerformChangeModuleFileName(IDM_SystemDesignModule edpModule,
            IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not IProject referenceProject)
            {
                return false;
            }

            var module = GetDocumentModuleByEdpModule(edpModule);
            return !string.IsNullOrEmpty(module.Source.BoardFileName) && IsModuleBoardInProject(module, referenceProject) ?
                false : SetModuleBoardByDefault(module, referenceProject);
        }

        private bool PerformChangeModule(TModificationKind kind,
            IDM_SystemDesignModule moduleToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Only the module file name kind is performed; any other kind returns false.
            return kind == TModificationKind.eModification_ChangeSystemDesignModuleFileName &&
                PerformChangeModuleFileName(moduleToChange, referenceObject, updateParameterOptions);
        }

        private bool ValidateChangeModule(TModificationKind kind,
            IDM_SystemDesignModule moduleToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Valid only for the module file name kind with a project as reference.
            return kind == TModificationKind.eModification_ChangeSystemDesignModuleFileName && referenceObject is IProject;
        }

        private bool CheckSupportChangeModule(TModificationKind kind,
            IDM_SystemDesignModule moduleToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // The support check looks only at the kind.
            return CollectionHelper.InSet(kind, new[] { TModificationKind.eModification_ChangeSystemDesignModuleFileName });
        }

        private bool ChangeModule(TECO_Mode mode, TModificationKind kind,
            IDM_SystemDesignModule moduleToChange, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Same three-mode routing; modes outside the three throw.
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportChangeModule(kind, moduleToChange, referenceObject, updateParameterOptions);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateChangeModule(kind, moduleToChange, referenceObject, updateParameterOptions);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeModule(kind, moduleToChange, referenceObject, updateParameterOptions);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Copies the reference item's net name onto the pin, and onto its mated pin when that pin
        /// has no parent block object. All edits are collected by the pin editor and executed as
        /// one multi command. The casts rely on validation; a wrong object throws and the wrapper
        /// reports it.
        /// </summary>
        private bool PerformAddOrRemovePinToOrFromNet(
            TModificationKind kind,
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            var referenceNetItem = (INetItem)referenceObject;

            var pin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);

            var editor = new PinEditor(propertyCommandService);

            editor.SetExternalNetName(pin, referenceNetItem.GetNetName());

            var matedPin = pin.GetMatedPin();
            // The mated pin follows only when it has no parent block; a mated pin that belongs to
            // a block keeps its net name.
            if (matedPin != null && matedPin.TryToGetParentBlockObject() == null)
            {
                editor.SetExternalNetName(matedPin, referenceNetItem.GetNetName());
            }

            return CommandHelper.Execute(editor.GetMultiCommand(), CommandContext);
        }

        /// <summary>
        /// Adding needs the pin to have no external net yet and the reference to be in a net;
        /// removing needs the opposite. For example adding a pin whose net name is empty next to a
        /// reference in net N1 passes; each refusal writes a message to the workspace.
        /// </summary>
        private bool ValidateAddOrRemovePinToOrFromNet(
            TModificationKind kind,
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not INetItem referenceNetItem)
            {
                return false;
            }

            var pin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);
            if (pin == null)
            {
                return false;
            }

            switch (kind)
            {
                case TModificationKind.eModification_AddSystemDesignPinToNet:
                    if (!string.IsNullOrEmpty(pin.ExternalNetName))
                    {
                        MessageError("Add Pin to Net", "The Pin is already in the Net");
                        return false;
                    }

                    if (string.IsNullOrEmpty(referenceNetItem.GetNetName()))
                    {
                        MessageError("Add Pin to Net", "The Reference Pin is not in the Net");
                        return false;
                    }

                    return true;
                case TModificationKind.eModification_RemoveSystemDesignPinFromNet:
                    if (string.IsNullOrEmpty(pin.ExternalNetName))
                    {
                        MessageError("Remove Pin from Net", "The Pin is not in the Net");
                        return false;
                    }

                    if (!string.IsNullOrEmpty(referenceNetItem.GetNetName()))
                    {
                        MessageError("Remove Pin from Net", "The Reference Pin is in the Net");
                        return false;
                    }

                    return true;
                default:
                    // Any kind other than add or remove is not valid.
                    return false;
            }
        }

        private bool CheckSupportAddOrRemovePinToOrFromNet(
            TModificationKind kind,
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private bool AddOrRemovePinToOrFromNet(
            TECO_Mode mode,
            TModificationKind kind,
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportAddOrRemovePinToOrFromNet(kind, objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateAddOrRemovePinToOrFromNet(kind, objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformAddOrRemovePinToOrFromNet(kind, objectToChange, referenceObject, updateParameterOptions);
            }

            // Unlike most other dispatchers, the exception carries the mode's value rather than
            // the parameter name.
            throw new ArgumentOutOfRangeException($"{mode}");
        }

        /// <summary>
        /// Sets the pin's external net name to the reference's net name. The mated pin follows when
        /// it belongs to a harness or cable, a different test from the one in the add and remove
        /// path.
        /// </summary>
        private bool PerformChangePinNetName(
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            var externalNetName = ((INetItem)referenceObject).GetNetName();

            var pin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);

            //commands: pin.ExternalNetName, pin.Matedpin.ExternalNetName
            var editor = new PinEditor(propertyCommandService);

            editor.SetExternalNetName(pin, externalNetName);

            var matedPin = pin.GetMatedPin();
            if (matedPin != null && matedPin.BelongsToHarnessOrCable())
            {
                editor.SetExternalNetName(matedPin, externalNetName);
            }


            return CommandHelper.Execute(editor.GetMultiCommand(), CommandContext);
        }

        /// <summary>
        /// Rejects a reference that is not a net item, a pin that cannot be resolved, or a net name
        /// that would not change. Because string.Equals treats null and empty as different, a pin
        /// with no net name and a reference with an empty one still passes.
        /// </summary>
        private bool ValidateChangePinNetName(
          IDMObject objectToChange,
          IDMObject referenceObject,
          IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not INetItem referenceNetItem)
            {
                return false;
            }

            var pin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);
            if (pin == null)
            {
                return false;
            }

            if (string.Equals(pin.ExternalNetName, referenceNetItem.GetNetName()))
            {
                return false;
            }

            return true;
        }

        private bool CheckSupportChangePinNetName(
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        /// <summary>
        /// Resolves both logical pins and hands the swap to a conflict manager. It then looks for
        /// the subpins in compound connections that point to each pin by source id and have no
        /// source id of their own; when both exist, each gets the other pin's external net name.
        /// All collected commands run together in one multi command.
        /// </summary>
        private bool PerformSwapPins(
          IDMObject objectToChange,
          IDMObject referenceObject,
          IUpdateParameterOptions updateParameterOptions)
        {
            var targetPin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, referenceObject);
            var currentPin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);

            var conflictManager = new ConflictManager(propertyCommandService);

            conflictManager.SwapPins(targetPin, currentPin);

            // Flattens every compound connection into its pins; FirstOrDefault returns the first
            // pin that points at the target pin, or null.
            var targetSubpin = LogicalDocument.GetItems().OfType<CompoundConnection>().SelectMany(connection => connection.EntriesConnections).SelectMany(entries => entries.PhysicalConnections).SelectMany(connection => connection.Pins).ToList().
                FirstOrDefault(pin => pin.GetCompoundConnectionSourceId() == targetPin.GetSourceId() && string.IsNullOrEmpty(pin.GetSourceId()));

            var currentSubpin = LogicalDocument.GetItems().OfType<CompoundConnection>().SelectMany(connection => connection.EntriesConnections).SelectMany(entries => entries.PhysicalConnections).SelectMany(connection => connection.Pins).ToList().
                FirstOrDefault(pin => pin.GetCompoundConnectionSourceId() == currentPin.GetSourceId() && string.IsNullOrEmpty(pin.GetSourceId()));

            // If either subpin is missing, only the pin swap itself is executed.
            if (targetSubpin != null && currentSubpin != null)
            {
                conflictManager.SetHarnessPin(targetSubpin, currentPin.ExternalNetName);
                conflictManager.SetHarnessPin(currentSubpin, targetPin.ExternalNetName);
            }

            return CommandHelper.Execute(conflictManager.GetMultiCommand(), CommandContext);
        }

        /// <summary>
        /// Both data model objects must be pins and both must resolve to logical objects in this
        /// document.
        /// </summary>
        private bool ValidateSwapPins(
          IDMObject objectToChange,
          IDMObject referenceObject,
          IUpdateParameterOptions updateParameterOptions) =>
              EdpObjectHelper.IsPin(objectToChange) && EdpObjectHelper.IsPin(referenceObject) &&
              EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, referenceObject) != null &&
              EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange) != null;

        private bool CheckSupportSwapPins(
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private bool SwapPins(
             TECO_Mode mode,
             IDMObject objectToChange,
             IDMObject referenceObject,
             IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportSwapPins(objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateSwapPins(objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformSwapPins(objectToChange, referenceObject, updateParameterOptions);
            }

            // Unknown modes throw with the mode's value as message.
            throw new ArgumentOutOfRangeException($"{mode}");
        }

        private bool ChangePinNetName(
             TECO_Mode mode,
             IDMObject objectToChange,
             IDMObject referenceObject,
             IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportChangePinNetName(objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateChangePinNetName(objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangePinNetName(objectToChange, referenceObject, updateParameterOptions);
            }

            // Unknown modes throw with the mode's value as message.
            throw new ArgumentOutOfRangeException($"{mode}");
        }

        private bool ChangePin(
            TECO_Mode mode,
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportChangePin(objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateChangePin(objectToChange, referenceObject, updateParameterOptions);
            }

            if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangePin(objectToChange, referenceObject, updateParameterOptions);
            }

            // Unknown modes throw with the mode's value as message.
            throw new ArgumentOutOfRangeException($"{mode}");
        }

        /// <summary>
        /// The update commands are built by PinCreator from the reference net item and executed in
        /// the command context. Any exception while building or executing them returns false here
        /// instead of reaching the wrapper's error box.
        /// </summary>
        private bool PerformChangePin(IDMObject objectToChange,
            IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not INetItem referenceNetItem)
            {
                return false;
            }

            var pin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);
            if (pin == null)
            {
                return false;
            }

            try
            {
                //execute commands with populated properties
                return CommandHelper.Execute(PinCreator.GetCommandsToPinUpdate(referenceNetItem, pin, propertyCommandService), CommandContext);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Valid only when building the update commands yields at least one command, so a pin that
        /// already matches the reference is refused; errors while building also give false.
        /// </summary>
        private bool ValidateChangePin(IDMObject objectToChange,
            IDMObject referenceObject, IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not INetItem referenceNetItem)
            {
                return false;
            }

            var pin = (Pin)EdpObjectHelper.TryToGetLogicalObjectByEdpObject(LogicalDocument, objectToChange);
            if (pin == null)
            {
                return false;
            }
            //check commands formed;
            try
            {
                return PinCreator.GetCommandsToPinUpdate(referenceNetItem, pin, propertyCommandService).Any();
            }
            catch
            {
                return false;
            }
        }

        private bool CheckSupportChangePin(
            IDMObject objectToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private bool AddMemberToModule(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
            IDM_SystemDesignModule targetModule)
        {
            // Same three-mode routing; modes outside the three throw.
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportAddMemberToModule(referenceMember, referenceParent, targetModule);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateAddMemberToModule(referenceMember, referenceParent, targetModule);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformAddMemberToModule(referenceMember, referenceParent, targetModule);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// The functional block test runs before the component test, so a member that
        /// IsFunctionalBlock reports as a block takes the block path even if it is also a
        /// component. Anything else returns false.
        /// </summary>
        private bool PerformAddMemberToModule(IDMObject referenceMember, IDMObject referenceParent,
            IDM_SystemDesignModule targetModule)
        {
            var module = GetDocumentModuleByEdpModule(targetModule);
            if (referenceMember.IsFunctionalBlock())
            {
                return PerformAddFunctionalBlockToModule(referenceMember, referenceParent, module);
            }
            else if (referenceMember is IComponent referenceComponent)
            {
                return PerformAddComponentToModule(referenceComponent, referenceParent, module);
            }
            return false;
        }

        private bool ValidateAddMemberToModule(IDMObject referenceMember, IDMObject referenceParent,
            IDM_SystemDesignModule targetModule)
        {
            // Validation accepts components and sheet symbols; whether a member is added as a
            // block is decided later by IsFunctionalBlock.
            return referenceMember is IComponent || referenceMember is ISheetSymbol;
        }

        private bool CheckSupportAddMemberToModule(IDMObject referenceMember, IDMObject referenceParent,
            IDM_SystemDesignModule targetModule)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private ModuleEntry GetEntryByFullPath(string path,
            Module module)
        {
            // Single throws when no entry or more than one entry in the module has this full id.
            return module.Entries.Single(e => string.Equals(e.GetIdFull(), path));
        }

        private bool ComponentsEquals(Component component,
            IComponent edpComponent)
        {
            // Components match on full id against the data model's unique id, compared ordinally.
            return string.Equals((component.GetIdFull()), edpComponent.DM_UniqueId());
        }

        private Component GetComponentByEdpComponent(IComponent edpComponent,
            IEnumerable<Component> components)
        {
            // First throws when no component matches; the wrapper reports it.
            return components.Where(c => ComponentsEquals(c, edpComponent)).First();
        }

        private Component GetComponentByEdpComponent(IComponent edpComponent,
            LogicalDocument document)
        {
            return GetComponentByEdpComponent(edpComponent, document.DocumentObjects.OfType<Component>());
        }

        /// <summary>
        /// Uses PinsEquals, whose rule depends on the kind of the data model pin's owner document;
        /// First throws when nothing matches.
        /// </summary>
        private Pin GetPinByEdpPin(INetItem edpPin, Component component)
        {
            return component.Pins.Where(p => PinsEquals(p, edpPin)).First();
        }

        private Component GetComponentByEdpComponent(IComponent edpComponent,
            Module module)
        {
            return GetComponentByEdpComponent(edpComponent, module.Components);
        }

        /// <summary>
        /// Builds a designator command for the new value; a null command yields false and nothing
        /// runs. Otherwise each entry of the component adds a command that regenerates its
        /// designator and one that repaints it, and the whole list is executed in a single call.
        /// </summary>
        private bool PerformChangeComponentDesignator(
            Component component,
            string newDesignator,
            IUpdateParameterOptions updateParameterOptions)
        {
            var designatorCommand = this.propertyCommandService.GetCommand(component, newDesignator, (Component c) => c.Designator, true);

            if (designatorCommand == null)
            {
                return false;
            }

            var commands = new List<ICommand> { designatorCommand };

            var entries = component.GetEntries();
            foreach (var entry in entries)
            {
                // Placed after the component's designator command in the same list, followed by
                // the repaint of that entry.
                commands.Add(GenEntryDesignatorCommand.Create(entry));
                commands.Add(new InvalidateVisualCommand(this.DrawingDocument, entry));
            }

            CommandContext.Execute(commands);

            return true;
        }

        /// <summary>
        /// A reference that is not a component gives false; otherwise its designator is handed to
        /// the string overload.
        /// </summary>
        private bool PerformChangeComponentDesignator(
            Component component,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not IComponent referenceComponent)
            {
                return false;
            }
            var newDesignator = referenceComponent.GetDesignator();
            return PerformChangeComponentDesignator(component, newDesignator, updateParameterOptions);
        }

        /// <summary>
        /// Takes the comment from the reference component and sets it with one property command;
        /// the result is whether the property changed.
        /// </summary>
        private bool PerformChangeComponentComment(
            Component component,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (referenceObject is not IComponent referenceComponent)
            {
                return false;
            }
            var newComment = referenceComponent.DM_Comment();

            return propertyCommandService.SetProperty(component, newComment,
                (Component c) => c.Comment, CommandContext);
        }

        /// <summary>
        /// Only the comment and designator kinds are performed; any other kind returns false.
        /// </summary>
        private bool PerformChangeComponent(TModificationKind kind,
            Component component, IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (kind == TModificationKind.eModification_ChangeComponentComment)
            {
                return PerformChangeComponentComment(component, referenceObject, updateParameterOptions);
            }
            else if (kind == TModificationKind.eModification_ChangeComponentDesignator)
            {
                return PerformChangeComponentDesignator(component, referenceObject, updateParameterOptions);
            }
            return false;
        }

        /// <summary>
        /// Finds the component among all document objects and runs the change in one transaction;
        /// an exception rolls it back and is rethrown to the wrapper.
        /// </summary>
        private bool PerformChangeComponent(
            TModificationKind kind,
            IComponent edpComponent,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            var component = GetComponentByEdpComponent(edpComponent, LogicalDocument);
            var perform = false;
            CommandContext.BeginTransaction();
            try
            {
                var ok = PerformChangeComponent(kind, component, referenceObject,
                    updateParameterOptions);
                perform = ok;
                CommandContext.CommitTransaction();
            }
            catch
            {
                CommandContext.RollbackTransaction();
                throw;
            }
            return perform;
        }

        /// <summary>
        /// Valid for the comment and designator kinds with a component as reference.
        /// </summary>
        private bool ValidateChangeComponent(
            TModificationKind kind,
            IComponent componentToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            return CollectionHelper.InSet(kind, new[]{TModificationKind.eModification_ChangeComponentComment,
                TModificationKind.eModification_ChangeComponentDesignator}) &&
                referenceObject is IComponent;
        }

        /// <summary>
        /// Same kinds as validation but without checking the reference.
        /// </summary>
        private bool CheckSupportChangeComponent(
            TModificationKind kind,
            IComponent componentToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            return CollectionHelper.InSet(kind, new[]{TModificationKind.eModification_ChangeComponentDesignator,
                TModificationKind.eModification_ChangeComponentComment});
        }

        private bool ChangeComponent(TECO_Mode mode, TModificationKind kind,
            IComponent componentToChange,
            IDMObject referenceObject,
            IUpdateParameterOptions updateParameterOptions)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportChangeComponent(kind, componentToChange, referenceObject,
                    updateParameterOptions);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateChangeComponent(kind, componentToChange, referenceObject,
                    updateParameterOptions);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformChangeComponent(kind, componentToChange, referenceObject,
                    updateParameterOptions);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        private bool AddComponent(TECO_Mode mode, IComponent referenceComponent,
            IDMObject referenceParent, IDMObject targetParent)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                // Only the support check can succeed here, and only when the target parent is a
                // project.
                return targetParent is IProject;
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return false;
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return false;
            }
            throw new ArgumentOutOfRangeException(nameof(mode));
        }

        /// <summary>
        /// The graphical module item is found first, so a module that appears on no page throws
        /// before anything is built. The component gets ids from the document's generator, the
        /// object creator has its imports satisfied before use, and its commands are collected in a
        /// logical command builder and executed in one transaction.
        /// </summary>
        private bool PerformAddComponentToModule(IComponent referenceComponent,
            IDMObject referenceParent, Module module)
        {
            var moduleGraphicalItem = GetGraphicalModuleByLogicalModule(module);

            var component = ComponentCreator.CreateComponent(referenceComponent, LogicalDocument.GenObjectId);

            var ecoObjectCreator = new EcoObjectCreator(DrawingDocument);
            componentCompositionService.SatisfyImportsOnce(ecoObjectCreator);

            var compositeCommand = new LogicalCommandBuilder(propertyCommandService);

            CommandContext.BeginTransaction();
            try
            {
                ecoObjectCreator.PutComponentToModule(component, moduleGraphicalItem, compositeCommand);
                CommandContext.Execute(compositeCommand.Commands);
                CommandContext.CommitTransaction();
            }
            catch
            {
                CommandContext.RollbackTransaction();
                throw;
            }
            return true;
        }


        /// <summary>
        /// A system entry component names a module entry by path, and all parts of that entry are
        /// removed; any other component removes just the matching component of the module. For each
        /// component the graphics of its module entries are queued for removal first, then the
        /// component itself, and the entry removals are executed before the component removal
        /// command.
        /// </summary>
        private bool PerformRemoveComponentFromModule(IComponent edpComponent, Module module)
        {
            Component[] components;
            if (edpComponent.IsSystemEntryComponent(out var path))
            {
                var entry = GetEntryByFullPath(path, module);
                components = entry.GetParts().ToArray();
            }
            else
            {
                components = new[] { GetComponentByEdpComponent(edpComponent, module) };
            }

            // An entry with no parts gives false, and nothing is removed.
            if (components.IsNullOrEmpty())
            {
                return false;
            }

            var editor = new ComponentContainerEditor(propertyCommandService);

            var commandBuilder = new CommandBuilder(DrawingDocument.CurrentPage);
            ComponentCompositionService.SatisfyImportsOnce(commandBuilder);

            foreach (var component in components)
            {
                // Only entries that are ModuleEntry instances are taken from the pin map; others
                // have no module entry item to remove.
                var moduleEntries = module.EntryPinMap.GetComponentEntries(component).
                    Where(entry => entry is ModuleEntry).Cast<ModuleEntry>();

                foreach (var moduleEntry in moduleEntries)
                {
                    var moduleEntryGraphicalItem = GetGraphicalModuleEntryByLogicalModuleEntry(moduleEntry);

                    commandBuilder.RemoveModuleEntry(moduleEntryGraphicalItem, false, null);
                }

                editor.RemoveComponent(component);
            }

            // The module entry removals run before the editor's component removal command.
            commandBuilder.ExecuteContext(null);
            CommandContext.Execute(editor.GetMultiCommand());

            return true;
        }

        /// <summary>
        /// The component test comes first, so an object that is both a component and an
        /// IDM_SystemDesignObject is removed as a component.
        /// </summary>
        private bool PerformRemoveMemberFromModule(IDMObject memberObject, IDM_SystemDesignModule parentModule)
        {
            var module = GetDocumentModuleByEdpModule(parentModule);
            if (memberObject is IComponent componentToRemove)
            {
                return PerformRemoveComponentFromModule(componentToRemove, module);
            }
            else if (memberObject is IDM_SystemDesignObject functionalBlockToRemove)
            {
                return PerformRemoveFunctionalBlockFromModule(functionalBlockToRemove, module);
            }
            return false;
        }

        private bool ValidateRemoveMemberFromModule(IDMObject memberObject, IDM_SystemDesignModule parentModule)
        {
            // Accepts either a block-like system design object or a component; anything else is
            // refused.
            return memberObject is IDM_SystemDesignObject || memberObject is IComponent;
        }

        private bool CheckSupportRemoveMemberFromModule(IDMObject memberObject, IDM_SystemDesignModule parentModule)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private bool RemoveMemberFromModule(TECO_Mode mode, IDMObject memberObject, IDM_SystemDesignModule parentModule)
        {
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportRemoveMemberFromModule(memberObject, parentModule);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateRemoveMemberFromModule(memberObject, parentModule);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformRemoveMemberFromModule(memberObject, parentModule);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Builds a pin from the reference net item with the component's source id and an id
        /// generator for that component, and stops with false when ComponentHelper.CanAddPin
        /// refuses it. The pin is then added through a component editor together with the
        /// component's entries and executed as one multi command.
        /// </summary>
        private bool PerformAddMemberToComponent(IDMObject referenceMember, IDMObject referenceParent,
            IComponent targetComponent)
        {
            var component = GetComponentByEdpComponent(targetComponent, LogicalDocument);
            var pin = PinCreator.CreatePin((INetItem)referenceMember, EcoHelper.GetSourceId(component),
                LogicalObjectHelper.GenIdFunc(component));
            if (!ExternalData.SdObjectCreators.ComponentHelper.CanAddPin(component, pin, true))
            {
                return false;
            }

            var entries = component.GetEntries().ToArray();
            if (entries.IsNullOrEmpty())
            {
                // When the component reports no entries, the ones recorded by an earlier pin
                // removal in this batch are used. This path needs the cache created by DM_Begin;
                // outside a batch the field is null.
                entries = componentToEntriesCache.TryGetEntries(component.Id);
            }

            var editor = new ComponentEditor(propertyCommandService);
            editor.AddPin(pin, component, entries);

            CommandContext.Execute(editor.GetMultiCommand());

            return true;
        }

        private bool ValidateAddMemberToComponent(IDMObject referenceMember, IDMObject referenceParent,
            IComponent targetComponent)
        {
            // The member must be a net item that is a pin; anything else is refused.
            if (referenceMember is not INetItem netItem)
            {
                return false;
            }
            if (!netItem.IsPin())
            {
                return false;
            }
            return true;
        }

        private bool CheckSupportAddMemberToComponent(IDMObject referenceMember, IDMObject referenceParent,
            IComponent targetComponent)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private bool AddMemberToComponent(TECO_Mode mode, IDMObject referenceMember, IDMObject referenceParent,
            IComponent targetComponent)
        {
            // Same three-mode routing; modes outside the three throw.
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportAddMemberToComponent(referenceMember, referenceParent, targetComponent);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateAddMemberToComponent(referenceMember, referenceParent, targetComponent);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformAddMemberToComponent(referenceMember, referenceParent, targetComponent);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// Finds the component in the whole document and the pin inside it, records the component's
        /// entries in the batch cache, then removes the pin through a component editor as one multi
        /// command. The cast relies on validation having confirmed a net item.
        /// </summary>
        private bool PerformRemoveMemberFromComponent(IDMObject memberObject, IComponent edpComponent)
        {
            var component = GetComponentByEdpComponent(edpComponent, LogicalDocument);
            var netItem = (INetItem)memberObject;
            var pin = GetPinByEdpPin(netItem, component);

            // Recorded before the removal command is executed, so a later pin addition to the same
            // component in this batch can find the entries.
            this.componentToEntriesCache.AddComponentEntries(component);

            var editor = new ComponentEditor(propertyCommandService);
            editor.RemovePin(pin);

            CommandContext.Execute(editor.GetMultiCommand());

            return true;
        }

        private bool ValidateRemoveMemberFromComponent(IDMObject memberObject, IComponent edpComponent)
        {
            // The member must be a net item that is a pin; anything else is refused.
            if (memberObject is not INetItem netItem)
            {
                return false;
            }
            if (!netItem.IsPin())
            {
                return false;
            }
            return true;
        }

        private bool CheckSupportRemoveMemberFromComponent(IDMObject memberObject, IComponent edpComponent)
        {
            // Always supported; the real checks are in validation.
            return true;
        }

        private bool RemoveMemberFromComponent(TECO_Mode mode, IDMObject memberObject, IComponent parentComponent)
        {
            // Same three-mode routing; modes outside the three throw.
            if (mode == TECO_Mode.eECO_CheckSupportForAction)
            {
                return CheckSupportRemoveMemberFromComponent(memberObject, parentComponent);
            }
            else if (mode == TECO_Mode.eECO_ValidateAction)
            {
                return ValidateRemoveMemberFromComponent(memberObject, parentComponent);
            }
            else if (mode == TECO_Mode.eECO_PerformAction)
            {
                return PerformRemoveMemberFromComponent(memberObject, parentComponent);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        /// <summary>
        /// The comparison depends on the kind of the data model pin's owner document: for SCH the
        /// logical pin's source id must equal the unique id name, for SdDoc the pin's numeric id
        /// written as text must equal it, so id 42 matches "42". Any other kind throws
        /// NotImplementedException, which the wrapper reports as an error.
        /// </summary>
        private bool PinsEquals(Pin pin, INetItem edpPin)
        {
            var documentKind = edpPin.DM_OwnerDocument().DM_DocumentKind();
            if (documentKind.SameText("SCH"))
            {
                return pin.GetSourceId() == edpPin.DM_UniqueIdName();
            }
            else if (documentKind.SameText("SdDoc"))
            {
                return pin.Id.ToString() == edpPin.DM_UniqueIdName();
            }
            throw new NotImplementedException();
        }
    }
}

/*
 * Refreshes a placed reuse block from a vault item revision. UpdateFromVault finds the revision in
 * the installed vault and can reload the block's content from its main file. A sheet symbol is
 * relinked to its document. A schematic block has its old block objects swapped for fresh copies
 * of the file's objects. The revision's description, name and parameters are then copied onto the
 * block. For schematic blocks the old objects' unique ids and designators are captured first,
 * keyed by their id inside the reuse block, so the matching new copies keep that identity.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.ViewModels.SchLibEditor;
using Melnotro.Sch.DataModel.EngineObjects.Blocks;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.HierarchySynchronization;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using EDP.Classes;
using EDP.Classes.Utils;
using RT_ClientServerInterface;
using RT_Multiple_Documents;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Sch_Interfaces;
using RT_Workspace;
using Rt_EDMS;
using Rt_Schematic;
using Rt_USGS;
using rt_basic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class ReuseBlockUpdater
    {
        /// <summary>
        /// Returns false when the block is null, either required GUID is empty, the revision is not
        /// found, or a snippet GUID is given but the block has no project. The value of
        /// schSnippetRevisionGuid only decides whether content is reloaded and is not passed on.
        /// </summary>
        public static bool UpdateFromVault(ISchReuseBlockImplementation reuseBlockToUpdate, string vaultGuid, string blockRevisionGuid, string schSnippetRevisionGuid)
        {
            if (reuseBlockToUpdate == null || string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(blockRevisionGuid))
            {
                return false;
            }

            IEDMS_VaultManager vaultManager = IoCProvider.Resolve<IEDMS_VaultManager>();

            // The wrapper is disposed when the using block ends, after every step that reads
            // blockRevision. If the wrapped vault is null, the ?. below makes blockRevision null
            // and the method returns false.
            using (var installedVaultItem = new ComWrapperExt<IEDMS_Vault>(vaultManager.GetInstalledVaultByGUID(vaultGuid), vaultManager))
            {
                IULB_ItemRevision blockRevision = installedVaultItem.Value?.ItemRevisionByGUID(blockRevisionGuid);
                if (blockRevision == null)
                {
                    return false;
                }

                bool result = true;
                // Content is reloaded only when a snippet revision is given. Otherwise only the
                // description, name and parameter update runs.
                if (!string.IsNullOrEmpty(schSnippetRevisionGuid))
                {
                    // This check runs before any content changes, so a block without a project
                    // returns false untouched.
                    IProject reusableDocProject = (reuseBlockToUpdate as ISch_BasicContainer)?.GetProject();
                    if (reusableDocProject == null)
                    {
                        return false;
                    }

                    // A block of any other type leaves result true and goes straight to the
                    // metadata update.
                    if (reuseBlockToUpdate is SchReuseSheetSymbol sheetSymbol)
                    {
                        result = UpdateReuseSheetSymbolFromVault(sheetSymbol);
                    }
                    else if (reuseBlockToUpdate is SchSchematicBlock schematicBlock)
                    {
                        result = UpdateSchematicBlockFromVault(schematicBlock);
                    }
                }

                // The && skips the description, name and parameter update when the content reload
                // failed.
                result = result && UpdateBlock(blockRevision, reuseBlockToUpdate);
                if (result)
                {
                    // Reported only for a fully successful update.
                    Analytics.TrackServerScopeFeature("ReuseBlock", "Update.SCH");
                }

                return result;
            }
        }

        /// <summary>
        /// Replaces the block's own objects with fresh copies of the objects in its main file,
        /// positioned relative to the block location, then moves the block corner so they fit. The
        /// mapping call must run first: it removes the current block objects and records their ids
        /// and designators, so the copies added afterwards can take over those identities.
        /// </summary>
        private static bool UpdateSchematicBlockFromVault(SchSchematicBlock schematicBlock)
        {
            Dictionary<string, (string UniqueId, string Designator)> uniqueIdsAndDesignators = GetUniqueIdsAndDesignatorsMapping(schematicBlock);
            // ToList forces the lazy loader to run fully here, so its document-load messages
            // bracket the whole read and the list can be walked twice.
            List<IBasicContainer> itemsFromDocument = GetAllObjectsFromDocument(schematicBlock.MainFilePath).ToList();
            TCoordRect boundingRect = CalculateItemsBoundingRect(itemsFromDocument);

            TLocation originalLocation = schematicBlock.GetState_Location();
            // The shift places the items' bottom-left corner 1000000 past the block location on
            // each axis. For example, location X 5000000 with Left 3000000 gives xDifference
            // 3000000, which moves Left to 6000000.
            int xDifference = originalLocation.X - boundingRect.Left + 1000000;
            int yDifference = originalLocation.Y - boundingRect.Bottom + 1000000;
            // Both differences are zero only when the rectangle's corner already sits 1000000
            // below and left of the location.
            bool moveItems = xDifference != 0 || yDifference != 0;

            foreach (IBasicContainer basicContainer in itemsFromDocument)
            {
                // Items that are not IGraphicalObject stay where they were loaded.
                if (moveItems)
                {
                    (basicContainer as IGraphicalObject)?.MoveByXY(xDifference, yDifference);
                }

                // The flag lets the next update's mapping step recognise and remove this object.
                basicContainer.SetState_IsSchematicBlockObject(true);

                string uniqueIdInRb = basicContainer.GetState_UniqueIdInReuseBlock();

                // A match in the captured mapping restores the previous object's unique id and
                // designator text. An object new to this revision gets a reset designator instead.
                if (!string.IsNullOrEmpty(uniqueIdInRb)
                    && uniqueIdsAndDesignators.TryGetValue(uniqueIdInRb, out (string uniqueId, string designator) originalValues))
                {
                    basicContainer.SetState_UniqueId(originalValues.uniqueId);
                    (basicContainer as IDesignatorOwner)?.GetState_Designator()?.SetState_Text(originalValues.designator);
                }
                else
                {
                    (basicContainer as IDesignatorOwner)?.ResetDesignator();
                }

                // Nested sheet symbols are pointed at renamed documents. The exact file name is
                // tried first, then, if it has no extension, the name with .SchDoc appended; for
                // example Power is looked up as Power.SchDoc. Without a match the name is left as
                // is.
                if (schematicBlock.DocumentFileMapping != null && basicContainer is ISchSheetSymbol reuseSheetSymbol)
                {
                    ISheetFileName sheetFileName = reuseSheetSymbol.GetState_SheetFileName();
                    string currentFileName = sheetFileName.GetState_Text();
                    if (schematicBlock.DocumentFileMapping.TryGetValue(currentFileName, out string newSchDocName))
                    {
                        sheetFileName.SetState_Text(newSchDocName);
                    }
                    else if (!Path.HasExtension(currentFileName) && schematicBlock.DocumentFileMapping.TryGetValue(currentFileName + ".SchDoc", out string newSchDocNameWithExtension))
                    {
                        sheetFileName.SetState_Text(newSchDocNameWithExtension);
                    }
                }

                schematicBlock.AddContainedObject(basicContainer);
            }

            //Resize and set location
            originalLocation.X += 2000000 + Math.Abs(boundingRect.Right - boundingRect.Left);
            originalLocation.Y += 2000000 + Math.Abs(boundingRect.Bottom - boundingRect.Top);
            // The corner is set to location plus 2000000 plus the extent on each axis, which
            // leaves 1000000 beyond the items' far edge. With location X 5000000, Left 3000000 and
            // Right 6000000, the items span 6000000 to 9000000 and corner X is 10000000.
            schematicBlock.SetState_Corner(originalLocation);

            // The designator position and graphics are refreshed after the new size is set.
            schematicBlock.ResetDesignatorPosition();
            schematicBlock.GraphicallyInvalidate();

            return true;
        }

        /// <summary>
        /// Grows a rectangle from the DefaultMaxMinRect start value by enclosing each item's full
        /// bounds, skipping items whose bounds equal that start value. When nothing contributes, a
        /// box from 0,0 to 1000000,1000000 is returned, so the caller always gets a finite
        /// rectangle.
        /// </summary>
        private static TCoordRect CalculateItemsBoundingRect(List<IBasicContainer> items)
        {
            TCoordRect boundingRect = RtSchematicExt.DefaultMaxMinRect;

            // Cast throws InvalidCastException if any item is not an ISch_GraphicalObject.
            foreach (ISch_GraphicalObject schObj in items.Cast<ISch_GraphicalObject>())
            {
                TCoordRect objectRect = schObj.BoundingRectangle_Full();
                if (!GeometryUtils.RectangleEqualRectangle(objectRect, RtSchematicExt.DefaultMaxMinRect))
                {
                    boundingRect = GeometryUtils.EnclosingRectangle(objectRect, boundingRect);
                }
            }

            if (GeometryUtils.RectangleEqualRectangle(boundingRect, RtSchematicExt.DefaultMaxMinRect))
            {
                boundingRect.Left = 0;
                boundingRect.Bottom = 0;
                boundingRect.Right = 1000000;
                boundingRect.Top = 1000000;
            }

            return boundingRect;
        }

        /// <summary>
        /// This is a lazy iterator, so nothing is loaded until it is enumerated. It loads the file
        /// at documentPath into a new sheet and yields a replica of each spatial object except
        /// junctions and notes. Nothing is yielded if the sheet cannot be created or the file fails
        /// to load.
        /// </summary>
        private static IEnumerable<IBasicContainer> GetAllObjectsFromDocument(string documentPath)
        {
            SCHInterfaces.IRobotManager robot = null;
            if (ObjectsFactory.Instance.CreateObjectById(TObjectId.eSheet, default(TExtendedObjectId)) is ISheet sheet)
            {
                robot = IoCProvider.ResolveOptional<SCHInterfaces.IRobotManager>();
                // This begin message is paired with the end message in finally. The finally block
                // runs after a failed load, after an exception, and when the caller stops
                // enumerating early.
                robot?.BroadcastMessage(TRobotMessageId.eRobotMsg_BeginDocLoad);

                try
                {
                    if (!IoCProvider.Resolve<ISchematicUtils>().SaveLoadUtils().Load_SheetFile_v50(documentPath, TSerializerType.eSerializeBinary, sheet, isEmbedded: false))
                    {
                        yield break;
                    }

                    sheet.SetState_xSizeySize();
                    var iterator = new SchIterator(sheet, TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(new[] { TObjectId.eJunction, TObjectId.eNote })));
                    foreach (IBasicContainer item in iterator.GetObjects<IBasicContainer>())
                    {
                        IBasicContainer copyOfObject = item.I_Replicate_ForgetOriginal();
                        // The copy records the loaded object's unique id as its id within the
                        // reuse block, and UpdateSchematicBlockFromVault matches on that value.
                        copyOfObject.SetState_UniqueIdInReuseBlock(item.GetState_UniqueId());
                        yield return copyOfObject;
                    }
                }
                finally
                {
                    robot?.BroadcastMessage(TRobotMessageId.eRobotMsg_EndDocLoad);
                }
            }
        }

        /// <summary>
        /// Removes every child flagged as a schematic-block object from the block. For each one
        /// with an id within the reuse block, it maps that id to the child's current unique id and
        /// designator text; the text is null when the child has no designator. Junctions are not
        /// visited. Dictionary.Add throws if two flagged children share the same id.
        /// </summary>
        private static Dictionary<string, (string UniqueId, string Designator)> GetUniqueIdsAndDesignatorsMapping(SchSchematicBlock schematicBlock)
        {
            Dictionary<string, (string UniqueId, string Designator)> result = new Dictionary<string, (string UniqueId, string Designator)>();

            var iterator = new SchIterator(schematicBlock, TLookupDepth.eLookupSheet, SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(new[] { TObjectId.eJunction })));
            foreach (IBasicContainer child in iterator.GetObjects<IBasicContainer>())
            {
                string uniqueIdInRb = child.GetState_UniqueIdInReuseBlock();
                // Children not flagged as block objects stay in the block and are not recorded.
                if (!child.GetState_IsSchematicBlockObject())
                {
                    continue;
                }

                // A flagged child is removed even without an id, so it is dropped rather than kept
                // alongside the new copies.
                schematicBlock.RemoveContainedObject(child);
                if (!string.IsNullOrEmpty(uniqueIdInRb))
                {
                    result.Add(uniqueIdInRb, (child.GetState_UniqueId(), (child as IDesignatorOwner)?.GetState_Designator()?.GetState_Text()));
                }
            }

            return result;
        }

        /// <summary>
        /// Points the sheet symbol at its document under its mapped name and relinks it through
        /// SheetAndSymbolLinker. The file-name part of MainFilePath is looked up in
        /// DocumentFileMapping, and a null mapping or a miss keeps the original file name.
        /// </summary>
        private static bool UpdateReuseSheetSymbolFromVault(SchReuseSheetSymbol reuseSheetSymbol)
        {
            string documentPath = reuseSheetSymbol.MainFilePath;
            string mainFileName = Path.GetFileName(documentPath);

            string newSchDocName;
            // The ?. yields null for a null mapping, and != true treats null and false alike.
            if (reuseSheetSymbol.DocumentFileMapping?.TryGetValue(mainFileName, out newSchDocName) != true)
            {
                newSchDocName = mainFileName;
            }

            reuseSheetSymbol.GetState_SheetFileName().SetState_Text(newSchDocName);

            IClient client = IoCProvider.Resolve<IClient>();
            var documentKind = client.GetDocumentKindFromDocumentPath(documentPath);
            using (var revisionSchSnippet = new ComWrapperExt<IServerDocument>(client.OpenDocument(documentKind, documentPath), client))
            {
                // Returns false when the document could not be opened.
                if (revisionSchSnippet.Value == null)
                {
                    return false;
                }

                IWorkspace workspace = IoCProvider.Resolve<IWorkspace>();
                IRobotManager robotManager = IoCProvider.Resolve<IRobotManager>();
                ISchDataModelHelper schParameterHelper = SchDataModel.Instance.Helper;
                SheetAndSymbolLinker linker = new SheetAndSymbolLinker(revisionSchSnippet.Value, reuseSheetSymbol, robotManager, workspace, client, schParameterHelper);
                // The linker is constructed while the document is open. The document is closed
                // before UpdateSheetSymbol runs, and the method returns that call's result.
                client.CloseDocument(revisionSchSnippet.Value);
                return linker.UpdateSheetSymbol();
            }
        }

        /// <summary>
        /// Copies the revision's description and name onto the block before the parameters are
        /// synchronised, and returns the parameter update's result.
        /// </summary>
        private static bool UpdateBlock(IULB_ItemRevision blockRevision, ISchReuseBlockImplementation reuseBlockToUpdate)
        {
            string description = blockRevision.GetDescription();
            reuseBlockToUpdate.SetState_BlockDescription(description);
            string name = blockRevision.GetName();
            reuseBlockToUpdate.SetState_BlockServerName(name);
            return UpdateBlockParameters(blockRevision, reuseBlockToUpdate);
        }

        /// <summary>
        /// Makes the block's parameters match the revision. Each revision parameter updates the
        /// same-named block parameter or is added as a regular parameter. Unmatched block
        /// parameters are deleted only if they were recorded as server parameters, so user-added
        /// ones survive, and the recorded server names are then replaced by the revision's names.
        /// Example: block A and B (server) and C (user), revision A and D: A is updated, D added, B
        /// removed, C kept, and the server names become A and D.
        /// </summary>
        private static bool UpdateBlockParameters(IULB_ItemRevision blockRevision, ISchReuseBlockImplementation reuseBlock)
        {
            // This is a direct cast, so a block that does not implement IParametrizedGroup throws
            // InvalidCastException.
            IParametrizedGroup parametrizedGroup = (IParametrizedGroup)reuseBlock;

            // Get parameters in reuse block
            Dictionary<string, ISchParameter> parametersInReuseBlock = CollectParametersFromReuseBlock(parametrizedGroup);
            var newServerParameterNames = new List<string>();

            // for each revision parameter check if we have param with same name
            for (int parameterIndex = 0, parameterCount = blockRevision.GetParameterCount(); parameterIndex < parameterCount; parameterIndex++)
            {
                IEDM_Parameter parameterInVault = blockRevision.GetParameter(parameterIndex);
                string parameterName = parameterInVault.GetParameterName();
                string parameterValue = parameterInVault.GetParameterValue();
                // Add server parameter names
                newServerParameterNames.Add(parameterName);

                // Removing the matched entry leaves only unmatched block parameters in the
                // dictionary. A name repeated in the revision no longer finds its entry and adds a
                // second parameter.
                if (parametersInReuseBlock.TryGetValue(parameterName, out ISchParameter existingParameter) && parametersInReuseBlock.Remove(parameterName))
                {
                    // if parameter exists - update it
                    existingParameter.SetState_Text(parameterValue);
                }
                else
                {
                    // if doesn't exist - create it
                    parametrizedGroup.AddParameter(TParameterType.eRegularParameter, parameterName, parameterValue);
                }
            }

            // delete parameters who presenting in parametersOwner but not in revision - server parameters
            // and update their server parameter names
            foreach (KeyValuePair<string, ISchParameter> pair in parametersInReuseBlock.Where(pair => reuseBlock.IsServerParameterName(pair.Key)))
            {
                // IsServerParameterName is checked against the old server list, so that list is
                // cleared only after this loop.
                parametrizedGroup.RemoveParameter(pair.Value);
            }

            reuseBlock.ClearServerParametersNames();
            newServerParameterNames.ForEach(reuseBlock.AddServerParameterName);

            return true;
        }

        private static Dictionary<string, ISchParameter> CollectParametersFromReuseBlock(IParametrizedGroup reuseBlock)
        {
            var parameters = new SafeInterfaceList();
            reuseBlock.GetState_AllParameters(parameters);
            // ToDictionary keys by parameter name with case-sensitive lookups, and it throws
            // ArgumentException when two parameters share a name.
            return SafeInterfaceList.GetItems<ISchParameter>(parameters).ToDictionary(param => param.GetState_Name());
        }
    }
}

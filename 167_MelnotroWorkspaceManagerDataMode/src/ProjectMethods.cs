/*
 * Turns a project's logical schematic sheets into physical per-instance documents, links sheets
 * through sheet symbols, components, parts, ports and entries, elaborates documents, and flattens
 * the hierarchy into one merged document. It then checks unique IDs, hierarchical links, variants
 * and multi-channel alternates on that result. These steps share the project's LogicalDocuments,
 * PhysicalDocuments, TopLevelPhysicalDocument and DocumentFlattened; CreatePhysicalDocumentTree
 * clears and refills the physical list itself, and CheckVariantsIntegrity does nothing until
 * FlattenHierarchy has built DocumentFlattened. The rest keeps project membership current (device
 * sheets, harness files, managed output jobs) and drives the workspace tree views and structure
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DXP;
using DXP.Classes;
using DXP.Classes.Utils;
using DXP.InstEnv;
using DXP.InstEnv.Utils;
using DXP.Interfaces;
using DXP.Interfaces.VaultServices;
using DXP.MC_Common;
using static DXP.Types;
using static DXP.Utils;
using Melnotro.Dxp.Composite.Protocol.ISR_WorkspaceModel;
using Melnotro.WorkspaceManager.Core;
using Melnotro.Edp.Classes.Multithread;
using Melnotro.Edp.Classes.Utils;
using EDMS_UtilitiesInterfaces;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
   using DialogInterfaces = DialogManager.Interfaces;

   internal partial class Project : Connective, IVaultFileless, INotificationHandler
   {
      #region Methods

      /// <summary>
      /// Rebuilds PhysicalDocuments from scratch, numbers repeated instance names, computes paths
      /// and designators, then re-sorts the list and tells the client which physical rooms each
      /// logical sheet has.
      /// </summary>
      protected virtual void CreatePhysicalDocumentTree() //virtual;
      {
         // Finds the client's document at the sheet's path and, only when that document is a
         // logical document, registers the sheet's physical room name with it; other items and
         // other document kinds are ignored.
         void UpdateSchematicLogicalSheet(object item)
         {
            if (item is SourceDocument i)
            {
               if (GlobalVars.Client.GetDocumentByPath(i.FullPath) is RT_LogicalDocument.ILogicalDocument t)
               {
                  t.AddPhysicalDocument(i.PhysicalRoomName);
               }
            }
         }

         // Drops every previous physical document and each logical sheet's link to them, so
         // documents built below are never added twice.
         ResetPhysicalDocumentsList();
         //
         SourceDocument topDocument = GetTopLevelLogicalDocument();
         // In a non-hierarchical mode each classic schematic sheet becomes exactly one physical
         // document; in a hierarchical mode physical documents are grown from the top-level
         // logical sheet down.
         if (!WMBasicUtils.FlattenModeIsHierarchical(GetFlattenMode()))
         {
            for (int i = 0, to_ = LogicalDocuments.Count; i < to_; ++i)
            {
               SourceDocument document = LogicalDocuments[i];
               //
               if (RT_Workspace.Consts.cClassicSchDocumentIds.Any(id => id == document.ObjectKind))
               {
                  // The creation call also records the new physical document on the logical sheet,
                  // which is why the failure path below has to undo that link.
                  TopLevelPhysicalDocument = document.CreatePhysicalDocument_TopDocument();
                  try
                  {
                     // If adding to the project list fails, the logical sheet's link is removed
                     // and the reference cleared before rethrowing, so the two lists never
                     // disagree.
                     PhysicalDocuments.Add(TopLevelPhysicalDocument);
                  }
                  catch
                  {
                     document.PhysicalDocuments.Remove(TopLevelPhysicalDocument);
                     TopLevelPhysicalDocument = null;
                     throw;
                  }
               }
            }
         // Each loop pass overwrote TopLevelPhysicalDocument, so it is reset to the first entry of
         // the list, or null when no classic schematic sheet was found.
         if (PhysicalDocuments.Count > 0) TopLevelPhysicalDocument = (SourceDocument)PhysicalDocuments[0];
         else TopLevelPhysicalDocument = null;
         }
         else
         {
            Dictionary<Connective, int> physicalDocumentMap = new Dictionary<Connective, int>();   // Only used to satisfy prototype
            // Everything below the top physical document is produced by the recursive conversion,
            // which fills PhysicalDocuments; the trailing 1 is passed as the starting depth.
            TopLevelPhysicalDocument = topDocument.CreatePhysicalDocument_TopDocument();
            TopLevelPhysicalDocument.ConvertChildObjectsToPhysicalDocuments(PhysicalDocuments, physicalDocumentMap, 1);
         }
         //
         int j = 0;
         {
            // Adjacent documents whose instance names match case-insensitively get indices 1, 2, 3
            // and so on. With names A, A, A, B: pass 0 sets 1 and 2, pass 1 sets 2 and 3, pass 2
            // resets the counter, giving A1, A2, A3. With fewer than two documents the loop does
            // not run; only adjacent matches are numbered.
            int to_ = PhysicalDocuments.Count - 2;
            for (int i = 0; i <= to_; i++)
            {
               SourceDocument d1 = (SourceDocument)PhysicalDocuments[i];
               SourceDocument d2 = (SourceDocument)PhysicalDocuments[i + 1];
               //
               if (!string.IsNullOrEmpty(d1.PhysicalInstanceName))
               {
                  // Each match overwrites d1 with the value already given to it as d2 in the
                  // previous pass, so a run keeps a strictly rising sequence.
                  if (StringUtils.SameText(d1.PhysicalInstanceName, d2.PhysicalInstanceName))
                  {
                     ++j;
                     d1.UniqueInstanceIndex = j;
                     d2.UniqueInstanceIndex = j + 1;
                  }
                  else
                  {
                     j = 0;
                  }
               }
            }
         }
         //
         // Each sheet's instance paths, then its parts' designators on them, then its net items' names.
         PhysicalDocuments.ForEach(item => (item as SourceDocument)?.SetPathForPhysicalDocument());
         PhysicalDocuments.ForEach(item => (item as SourceDocument)?.CalculateDesignatorPaths());
         PhysicalDocuments.ForEach(item => (item as SourceDocument)?.CalculateNetItemPaths());
         //
         SetPhysicalDesignatorFromAnnotationFile();
         // Re-sorting follows the designator and path changes above, since those may affect the
         // list's ordering.
         PhysicalDocuments.ReSort();
         // Only after the physical list is final are the room names handed to the client's logical
         // documents.
         PhysicalDocuments.ForEach(UpdateSchematicLogicalSheet);

         // The null check covers the flat case with no classic schematic sheets, where no top
         // physical document exists.
         TopLevelPhysicalDocument?.UpdatePhysicalParameters();
      }

      /// <summary>
      /// Visits each classic schematic document in the list and builds cross-sheet links for every
      /// sheet symbol that already has child sheets; null entries and non-schematic kinds are
      /// skipped.
      /// </summary>
      protected void BuildCrossSheetLinks(ConnectiveList documentList) //virtual;
      {
         for (int i = 0, to_ = documentList.Count; i < to_; ++i)
         {
            SourceDocument document = (SourceDocument)documentList[i];
            if (document != null)
               if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(document.ObjectKind))
               {
                  {
                     for (int j = 0, to_2 = document.SheetSymbols.Count; j < to_2; ++j)
                     {
                        SheetSymbol sheetSymbol = (SheetSymbol)document.SheetSymbols[j];
                        if (sheetSymbol != null)
                        {
                           // A symbol with no resolved child sheet has nothing to link across to.
                           if (sheetSymbol.ChildSheets.Count > 0)
                              BuildCrossSheetLinksForSheetSymbol(sheetSymbol);
                        }
                     }
                  }
               }
         }
      }

      /// <summary>
      /// Builds inter-sheet links for three owners of child sheets: sheet symbols and components on
      /// classic schematics, and parts on schematic library documents. Only owners that already
      /// point at a child sheet are processed.
      /// </summary>
      protected void BuildInterSheetLinks(ConnectiveList documentList) //virtual;
      {
         int j;
         //
         for (int i = 0, to_ = documentList.Count; i < to_; ++i)
         {
            SourceDocument document = (SourceDocument)documentList[i];
            if (document != null)
            {
               if (RT_Workspace.Consts.cClassicSchDocumentIds.Contains(document.ObjectKind))
               {
                  for (j = 0; j < document.SheetSymbols.Count; ++j)
                  {
                     SheetSymbol sheetSymbol = (SheetSymbol)document.SheetSymbols[j];
                     if (sheetSymbol != null)
                     {
                        if (sheetSymbol.ChildSheets.Count > 0)
                           BuildInterSheetLinksForSheetSymbol(sheetSymbol);
                     }
                  }
                  // Components take part only when their ChildProjectSheet has been set, that is,
                  // when they stand for a sheet in the project.
                  for (j = 0; j < document.Components.Count; ++j)
                  {
                     FullComponent component = (FullComponent)document.Components[j];
                     if (component != null)
                        if (component.ChildProjectSheet != null)
                           BuildInterSheetLinksForComponent(component);
                  }
               }
               // Library documents link through their parts rather than through sheet symbols or
               // components.
               if (document.ObjectKind is RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB or RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB)
               {
                  for (j = 0; j < document.Parts.Count; ++j)
                  {
                     Part part = (Part)document.Parts[j];
                     if (part?.ChildProjectSheet != null)
                        BuildInterSheetLinksForPart(part);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Elaborates every logical document and then every physical document, either on worker
      /// threads or one after another on this thread.
      /// </summary>
      protected void ElaborateAllLogicalDocuments(RT_Workspace.TCompileMode aCompileMode) //virtual;
      {
         void ProcessList(List<SourceDocument> l1, RT_Workspace.TCompileMode aCompileMode1)
         {
            // Exceptions thrown on worker threads are raised again on the calling thread, so a
            // failure stops the compile here (the host's ForLoop always does this once all tasks end).
            Multithreaded.ForLoop(0, l1.Count - 1, i => { l1[i].Elaborate(aCompileMode1); });
         }

         // One list is reused for both passes; the logical documents are copied in first.
         List<SourceDocument> l = new List<SourceDocument>();
         LogicalDocuments.ForEach(e => { l.Add((SourceDocument)e); });

         // In multi-threaded mode the logical documents run as one parallel batch that must finish
         // before the physical batch starts, and the list is cleared so they are not elaborated
         // twice.
         if (UseMultiThreadedCompilation())
         {
            ProcessList(l, aCompileMode);
            l.Clear();
         }

         // In single-threaded mode the list now holds logical documents followed by physical ones,
         // so the same logical-before-physical order holds.
         PhysicalDocuments.ForEach(e => { l.Add((SourceDocument)e); });

         if (UseMultiThreadedCompilation())
         {
            ProcessList(l, aCompileMode);
         }
         else
         {
            l.ForEach(d => d.Elaborate(aCompileMode));
         }
      }

      /// <summary>
      /// Collects the unique IDs of every sheet that is valid for compile and reports each pair of
      /// equal IDs as a duplicate violation.
      /// </summary>
      protected virtual void CheckDuplicateUniqueIDs()
      {
         TStringList uniqueIDList = new TStringList();
         {
            int to_ = LogicalDocuments.Count;
            for (int i = 0; i < to_; ++i)
            {
               SourceDocument sheet = LogicalDocuments[i];
               if (IsValidForCompile(sheet))
                  sheet.GatherUniqueIDs(uniqueIDList);
            }
         }
         // Sorting without case sensitivity places IDs that differ only in case next to each
         // other, so one pass over neighbours finds every duplicate.
         uniqueIDList.CaseSensitive = false;
         uniqueIDList.Sort();
         {
            int to_ = uniqueIDList.Count;
            // Starts at 1 so each entry is compared with the one before it. Three copies of the
            // same ID at positions 4, 5 and 6 yield two violations, for pairs 4-5 and 5-6.
            for (int i = 1; i < to_; ++i)
            {
               if (StringUtils.SameText(uniqueIDList.Strings[i - 1], uniqueIDList.Strings[i]))
               {
                  // The objects stored with the strings are the items that own each ID, and both
                  // are attached to the violation on the top-level logical document.
                  CreateViolations.CreateViolation_DuplicateUniqueIDs(GetTopLevelLogicalDocument(), (Connective) uniqueIDList.Objects[i - 1], (Connective) uniqueIDList.Objects[i]);
               }
            }
         }
      }

      /// <summary>
      /// Reports ports and sheet entries on physical schematic documents that have no link name
      /// after linking. Inferred objects and schematic library documents are skipped.
      /// </summary>
      private void CheckHierarchicalInterSheetLinks()
      {
         void ProcessDocument(object item)
         {
            if (!(item is SourceDocument physicalDocument))
               return;
            //
            if (!(physicalDocument.ObjectKind is RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB or RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB))
            {
               physicalDocument.Nets.ForEach(h =>
               {
                  if (!(h is Net net))
                     return;
                  //
                  net.NetItems.ForEach(c =>
                  {
                     // A null LinkName means linking found no partner for this port or entry.
                     if (c is NetItem netItem)
                        if ((netItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPort || netItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSheetEntry) && netItem.LinkName == null && !netItem.IsInferredObject)
                        {
                           if (netItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPort)
                           {
                              if (physicalDocument.LogicalDocument != null && physicalDocument.LogicalDocument.ParentDocuments.Count > 0)   // An unlinked port in a 'top' sheet is OK
                                 CreateViolations.CreateViolation_PortNotLinkedToSheetSymbol(physicalDocument, net, (Port) netItem);
                           }
                           else if (netItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSheetEntry)
                           {
                              // A sheet entry with no matching port is always reported, whatever
                              // level its sheet sits at.
                              CreateViolations.CreateViolation_SheetEntryNotLinkedToPort(physicalDocument, net, (SheetEntry) netItem);
                           }
                        }
                  });
               });
            }
         }

         PhysicalDocuments.ForEach(ProcessDocument);
      }

      private void CheckFlatInterSheetLinks()
      {
      }
      /// <summary>
      /// Merges the physical documents of the whole project, or of one sub-hierarchy when
      /// aTopLevelLogicalDocument is given, into a new DocumentFlattened and resolves its nets
      /// under the chosen flatten mode.
      /// </summary>
      public virtual void FlattenHierarchy(RT_Workspace.TFlattenMode flattenMode, SourceDocument aTopLevelLogicalDocument = null) //virtual;
      {
         // Violations raised from here on carry the flattening stage, and earlier flattening
         // violations are cleared first so a re-flatten does not keep stale ones.
         BasicUtils.GV_CurrentCompilationStage = RT_Workspace.TCompilationStage.eCompilationStage_Flattening;
         ViolationManager.RemoveViolationsByCompilationStage(RT_Workspace.TCompilationStage.eCompilationStage_Flattening);
         //
         if (flattenMode == RT_Workspace.TFlattenMode.eFlatten_Smart) // automatically choose a flattening mode
         {
            // Smart mode checks in a fixed order: any sheet entry or diagram connector selects
            // hierarchical with global ports; otherwise any port selects global; a project with
            // neither is treated as flat.
            if (ProjectContainsSheetEntries())
               flattenMode = RT_Workspace.TFlattenMode.eFlatten_Hierarchical_GlobalPorts;
            else if (ProjectContainsPorts())
               flattenMode = RT_Workspace.TFlattenMode.eFlatten_Global;
            else
               flattenMode = RT_Workspace.TFlattenMode.eFlatten_Flat;
         }
         //
         ConnectiveList localLogicalDocuments;
         ConnectiveList physicalDocuments;
         int netColorIndex = 0;

         // Each call replaces the previous flattened document, so nets and components from an
         // earlier flatten are not reused.
         DocumentFlattened = new DocumentFlattened (this);

         // Adds the given logical document and recurses into its children. The list ignores
         // duplicates, so a sheet reached from two parents appears once.
         void AddLogicalDocuments(SourceDocument aLogicalDocument)
         {
            localLogicalDocuments.Add(aLogicalDocument);
            //Also add all child documents reccursively
            for (int i = 0, to_ = aLogicalDocument.ChildDocuments.Count; i < to_; ++i)
            {
               AddLogicalDocuments((SourceDocument) aLogicalDocument.ChildDocuments[i]);
            }
         }

         if (aTopLevelLogicalDocument != null)
         {
            DocumentFlattened.FullPath = aTopLevelLogicalDocument.FullPath;
            //
            localLogicalDocuments = new ConnectiveList(null, DocumentUtils.CompareDocuments, TDuplicates.dupIgnore);
            // Accepts duplicates because several physical instances can compare equal under the
            // document comparer.
            physicalDocuments = new ConnectiveList(null, DocumentUtils.CompareDocuments, TDuplicates.dupAccept);
            //
            AddLogicalDocuments(aTopLevelLogicalDocument);
            //
            //Also need to add all physical documents that belong to that hierarquy
            for (int i = 0, to_ = PhysicalDocuments.Count; i < to_; ++i)
            {
               // Keeps only the physical documents whose logical document lies inside the chosen
               // sub-hierarchy.
               if (localLogicalDocuments.IndexOf(((SourceDocument) PhysicalDocuments[i]).LogicalDocument) != -1)
                  physicalDocuments.Add(PhysicalDocuments[i]);
            }

            CompilerStatus().Stage(DialogInterfaces.TCompilerStages.eCompilerStage_Project_CombiningSheets);
            //
            ImportContentsOfAllSheetsIntoFlattenedHierarchy(aTopLevelLogicalDocument, physicalDocuments);
         }
         else
         {
            // Without a sub-hierarchy the whole project is merged from its top physical document
            // and complete physical list.
            DocumentFlattened.FullPath = GetTopLevelLogicalDocument().FullPath;
            //
            localLogicalDocuments = null;
            physicalDocuments = null;
            //
            CompilerStatus().Stage(DialogInterfaces.TCompilerStages.eCompilerStage_Project_CombiningSheets);
            //
            ImportContentsOfAllSheetsIntoFlattenedHierarchy(TopLevelPhysicalDocument, PhysicalDocuments);
         }
         //
         DocumentFlattened.SetOwnerNetsForNetItems_Flattened();
         // Owner nets are set before the port and cross-connector lists are built, and both exist
         // before the net resolution below uses them.
         DocumentFlattened.BuildSheetPortAndCrossConnectorLists();

         CompilerStatus().Stage(DialogInterfaces.TCompilerStages.eCompilerStage_Project_MergingNets);
         CompilerStatus().ShowDocument("Flattened Project");
         // Cross-sheet nets are resolved before the remaining merged-sheet nets, and redundant
         // nets and parameters are removed only after both passes.
         DocumentFlattened.ResolveCrossSheetNetsForMergedSheets(flattenMode);
         DocumentFlattened.ResolveNetsForMergedSheets(flattenMode);
         DocumentFlattened.RemoveRedundantNets(); 
         DocumentFlattened.RemoveRedundantParameters(false);
         //
         DocumentFlattened.Elaborate(RT_Workspace.TCompileMode.eCompile_All);
         // Net numbering starts from colour index 0; the index is passed by reference so the call
         // can advance it.
         DocumentFlattened.AutoNumberNets(ref netColorIndex);

         BuildChannelClassObjects();
         
         // Restores the compiling stage for later checks and clears the status shown during
         // flattening.
         BasicUtils.GV_CurrentCompilationStage = RT_Workspace.TCompilationStage.eCompilationStage_Compiling;
         CompilerStatus().Clear();
         //
         localLogicalDocuments = null;
         physicalDocuments = null;
         //
         SetSheetIndicesForNetItems();
      }
        

      /// <summary>
      /// For each project variant, reports flattened components that have no variation linked to
      /// the component itself yet do have one found by their physical designator. Does nothing when
      /// the project has not been flattened.
      /// </summary>
      protected void CheckVariantsIntegrity() //virtual;
      {
         void ProcessVariant(RT_Workspace.IProjectVariant aVariant)
         {
            DocumentFlattened.Components.ForEach(item =>
            {
               if (!(item is FullComponent component))
                  return;

               if (component.IsInferredObject)
               {
                  return;
               }

               // The component is looked up in the variant through its part interface, as variant
               // data is keyed by that interface.
               BasicUtils.ObjectSupports<RT_Workspace.IPart>(component, out var icpart);
               if (VariantsUtils.FindComponentVariant(aVariant, icpart) == null) // co in the original design, but not in the variant
               {
                  // A variation found by designator but not by component means the variant refers
                  // to this designator without matching the component.
                  if (aVariant.DM_FindComponentVariationByDesignator(component.PhysicalDesignator) != null)
                  {
                     CreateViolations.CreateViolation_VariantIntegrity(component.OwnerDocument, component, aVariant.DM_Description());
                  }
               }
            });
         }

         if (DocumentFlattened == null)
         {
            return;
         }

         for (int i = 0, to_ = VariantManager.DM_VariantCount(); i < to_; ++i)
         {
            ProcessVariant(VariantManager.DM_Variant(i));
         }
      }

      /// <summary>
      /// In multi-channel designs, warns when a component's alternate-part variations differ across
      /// channels within any variant. Runs only if some variant has variations, and only for
      /// logical sheets with two or more physical channels.
      /// </summary>
      private void CheckMultiChannelAlternateParts() //virtual;
      {
         bool HasVariations()
         {
            for (int i = 0, to_ = VariantManager.DM_VariantCount(); i < to_; ++i)
            {
               if (VariantManager.DM_Variant(i).DM_VariationCount() > 0)
               {
                  return true;
               }
            }

            return false;
         }

         // Two alternates are equivalent when their footprints match case-insensitively and, if
         // neither is linked to a vault, their design item IDs match; if either is vault-linked,
         // both revision and item GUIDs must match.
         bool IsEquivalentVariants(RT_Workspace.IComponentVariation aVariation1, RT_Workspace.IComponentVariation aVariation2)
         {
            if (!StringUtils.SameText(aVariation1.DM_AlternateLibraryLink().DM_Footprint(), aVariation2.DM_AlternateLibraryLink().DM_Footprint()))
               return false;
            if (!aVariation1.DM_AlternateLibraryLink().DM_IsLinkedToVault() && !aVariation2.DM_AlternateLibraryLink().DM_IsLinkedToVault())
               return StringUtils.SameText(aVariation1.DM_AlternateLibraryLink().DM_DesignItemID(), aVariation2.DM_AlternateLibraryLink().DM_DesignItemID());
            else
               return StringUtils.SameText(aVariation1.DM_AlternateLibraryLink().DM_RevisionGUID(), aVariation2.DM_AlternateLibraryLink().DM_RevisionGUID()) &&
                      StringUtils.SameText(aVariation1.DM_AlternateLibraryLink().DM_ItemGUID(), aVariation2.DM_AlternateLibraryLink().DM_ItemGUID());
         }
         // Returns true when a variant's variations for a component mix alternates with other
         // kinds, contain non-equivalent alternates, or are alternates whose count differs from
         // the channel count.
         bool IsWarnAlternate(FullComponent aComponent, RT_Workspace.IProjectVariant aVariant, int aChannelCount)
         {
            SafeInterfaceList list = new SafeInterfaceList(null);
            BasicUtils.ObjectSupports<RT_Workspace.IPart>(aComponent, out var icpart);
            aVariant.DM_FindComponentVariations(icpart, list);
            RT_Workspace.IComponentVariation firstVariation = null;
            for (int i = 0, to_ = list.GetCount_ISafeInterfaceList(); i < to_; ++i)
            {
               RT_Workspace.IComponentVariation variation = list.Get_ISafeInterfaceList(i) as RT_Workspace.IComponentVariation;
               // A non-alternate variation after an alternate has been recorded is a mix, so it
               // warns at once.
               if (variation.DM_VariationKind() != RT_Workspace.TVariationKind.eVariation_Alternate)
               {
                  if (firstVariation != null)
                  {
                     return true;
                  }
               }
               else if (i == 0)
               {
                  // Only an alternate at position 0 is recorded as the reference; if position 0 is
                  // another kind, the reference stays null and any later alternate warns.
                  firstVariation = variation;
               }
               else if (firstVariation == null || !IsEquivalentVariants(firstVariation, variation))
               {
                  return true; //more than one variation actually found, and not all of them are equivalent - that's alert
               }
            }
            if (firstVariation != null)  //only takes one variation to activate the "contract" part of the solution
            {
               // Example with 3 channels: two equivalent alternates give a count of 2, which
               // differs from 3, so it warns; three equivalent alternates pass.
               if (list.GetCount_ISafeInterfaceList() != aChannelCount)
               {
                  return true;
               }
            }
            return false;
         }
         // Each variant is tested separately, so a component can gain one violation per variant.
         void CheckComponentVariants(FullComponent aComponent, int aChannelCount)
         {
            for (int i = 0, to_ = VariantManager.DM_VariantCount(); i < to_; ++i)
            {
               RT_Workspace.IProjectVariant variant = VariantManager.DM_Variant(i);
               if (IsWarnAlternate(aComponent, variant, aChannelCount))
               {
                  CreateViolations.CreateViolation_MultiChannelAlternate(aComponent, variant.DM_Description());
               }
            }
         }

         if (HasVariations())
         {
         // logical documents contain the organization of physical channels
            for (int i = 0, to_ = LogicalDocuments.Count; i < to_; ++i)
            {
               SourceDocument document = LogicalDocuments[i];
               // The number of physical documents made from a logical sheet is its channel count.
               int channelCount = document.PhysicalDocuments.Count;
               if (channelCount >= 2)
               {
                  // Only relevant when more than one channel exists
                  for (int j = 0, to_2 = document.Components.Count; j < to_2; ++j)
                  {
                     FullComponent component = (FullComponent)document.Components[j];
                     if (!component.IsInferredObject)
                        CheckComponentVariants(component, channelCount);
                  }
               }
            }
         }
      }

      protected virtual void BuildProjectStructure_Configurations()
      {
      }

      /// <summary>
      /// Both accessors go through the workspace's dialog manager on every call; nothing is cached
      /// here.
      /// </summary>
      protected DialogManager.Interfaces.IWSM_DialogManager2 DialogManager()
      {
         return BasicUtils.TheWorkspace.DialogManager;
      }

      protected DialogManager.Interfaces.IWSM_CompilerStatus CompilerStatus()
      {
         return DialogManager().CompilerStatus();
      }

      /// <summary>
      /// Clears each logical document's physical list and the project's own list, then drops the
      /// top physical document, leaving nothing for CreatePhysicalDocumentTree to duplicate.
      /// </summary>
      public void ResetPhysicalDocumentsList() //virtual;
      {
         void FreePysicalDocument(object item)
         {
         }

         void ResetPhysicalDocument(object item)
         {
            if (item is SourceDocument doc)
            {
               doc.PhysicalDocuments.Clear();
            }
         }
         //
         PhysicalDocuments.ForEach(FreePysicalDocument);
         LogicalDocuments.ForEach(ResetPhysicalDocument);
         PhysicalDocuments.Clear();
         TopLevelPhysicalDocument = null;
      }

      protected virtual void CheckSyntax(SourceDocument document)
      {
      }

      /// <summary>
      /// True as soon as any logical document has a sheet symbol with at least one sheet entry or a
      /// diagram hierarchy object with at least one connector; the search stops at the first hit.
      /// </summary>
      private bool ProjectContainsSheetEntries()
      {
         bool ProcessSheetSymbol(object item)
         {
            return item is SheetSymbol x && x.SheetEntrys.Count > 0;
         }

         bool ProcessDiagramHierObject(object item)
         {
            return item is DiagramHierarchyObject obj && obj.Connectors.Count > 0;
         }
         //
         bool result = false;
         //
         for (int i = 0, to_ = LogicalDocuments.DocumentCount; i < to_; i++)
         {
            result = LogicalDocuments.Documents(i).SheetSymbols.FirstThat(ProcessSheetSymbol) != null;
            if (result) break;
            result = LogicalDocuments.Documents(i).DiagramHierarchyObjects.FirstThat(ProcessDiagramHierObject) != null;
            if (result) break;
         }
         //
         return result;
      }
        
      /// <summary>
      /// True as soon as any logical document owns at least one port.
      /// </summary>
      private bool ProjectContainsPorts()
      {
         bool result = false;
         //
         for (int i = 0, to_ = LogicalDocuments.DocumentCount; i < to_; i++)
         {
            result = LogicalDocuments.Documents(i).Ports.Count > 0;
            if (result) break;
         }
         //
         return result;
      }

      /// <summary>
      /// Removes every output-job document stored under the project's managed documents path.
      /// </summary>
      private void RemoveAllManagedOutputJobsFromProject()
      {
         List<SourceDocument> managedOutputJobs = new List<SourceDocument>();
         // Matches are gathered first and removed in a second loop, because removing inside an
         // index loop with a fixed count would skip entries or run past the end.
         for (int i = 0, to_ = LogicalDocuments.Count; i < to_; ++i)
         {
            SourceDocument document = LogicalDocuments[i];
            if (StringUtils.SameText(document.DocumentKind(), "OUTPUTJOB"))
            {
               if (EDP.EDMS_RevisionCache.IsProjectManagedDocumentsPath(ProjectFullPath(), document.FullPath))
               {
                  managedOutputJobs.Add(document);
               }
            }
         }
         for (int i = 0, to_ = managedOutputJobs.Count; i < to_; ++i)
         {
            SourceDocument doc = managedOutputJobs[i];
            LogicalDocuments.RemoveDocument(doc);
         }
         managedOutputJobs = null;
      }

      /// <summary>
      /// Creates a document of a recognised type from the path and adds it as a device sheet or a
      /// project document. Returns null, after showing an error, when the type is unrecognised.
      /// </summary>
      private SourceDocument AddLogicalDocumentFromPath(string path, WS_BasicDeclarations.TDocumentMode documentMode, bool isDeviceSheet)
      {
         SourceDocument result = CreateDocumentFromPath(path, documentMode);
         if (result == null)
         {
            Utils.ShowError("Unrecognized Document Type", "");
         }
         else
         {
            if (isDeviceSheet)
               LogicalDocuments.AddDeviceSheet(result);
            else
               LogicalDocuments.AddProjectDocument(result);
            //
            result.Project = this; // The project must be present if we're going to call CreateISRForDocument()
            // The document is saved to the ISR only when the file exists on disk; a path with no
            // file stays in the project without that save.
            if (File.Exists(path))
            {
               BasicUtils.ObjectSupports<RT_Workspace.IDocument>(result, out var document);
               DMObjectHelper.SaveDocumentToISR(document);
            }
         }
         return result;
      }

      /// <summary>
      /// Finds the managed output-job revision reference whose resolved local path equals the
      /// document's path. Documents that are not output jobs or lie outside the managed path return
      /// false with aRevision null.
      /// </summary>
      public bool FindManagedOutputJobReferenceByDocument(SourceDocument aDocument, out RevisionReference aRevision)
      {
         aRevision = null;
         if (!StringUtils.SameText(aDocument.DocumentKind(), "OUTPUTJOB"))
            return false;
         if (!EDP.EDMS_RevisionCache.IsProjectManagedDocumentsPath(ProjectFullPath(), aDocument.FullPath))
         {
            return false;
         }
         // The default output-job extension is used to turn each reference's vault and revision
         // GUIDs into a local file path for comparison.
         string extension = GlobalVars.Client.GetDefaultExtensionForDocumentKind("OUTPUTJOB");
         for (int i = 0, to_ = ManagedOutputJobs.Count; i < to_; ++i)
         {
            RevisionReference revision = ManagedOutputJobs[i];
            // Paths are compared case-insensitively and the first matching reference is returned.
            if (StringUtils.SameText(EDP.EDMS_RevisionCache.GetDocumentRevisionFromGUIDs(revision.VaultGUID, revision.RevisionGUID, ProjectFullPath(), extension), aDocument.FullPath))
            {
               aRevision = revision;
               return true;
            } 
         }
         return false;
      }

      /// <summary>
      /// Empties the physical hierarchy, differences and violations trees; each is skipped when its
      /// handle is zero or it has no adapter.
      /// </summary>
      public void ClearView()
      {
         IntPtr tree;
         //
         tree = fDelphiHelper.GetTreeView_PhysicalHierarchy();
         if (tree != IntPtr.Zero)
            fDelphiHelper.GetTreeAdapter(tree)?.ClearNodes();
         //
         tree = fDelphiHelper.GetTreeView_Differences();
         if (tree != IntPtr.Zero)
            fDelphiHelper.GetTreeAdapter(tree)?.ClearNodes();
         //
         tree = fDelphiHelper.GetTreeView_Violations();
         if (tree != IntPtr.Zero)
            fDelphiHelper.GetTreeAdapter(tree)?.ClearNodes();
      }

      /// <summary>
      /// Removes all parent, child and sheet-symbol links from every logical document, along with
      /// flattened owner nets and sheet-symbol link names, so the hierarchy can be relinked from
      /// nothing.
      /// </summary>
      private void ResetAllChildParentSheetLinks()
      {
         void ProcessSheetSymbol(object item)
         {
            if (item is SheetSymbol symbol)
            {
               symbol.ChildSheets.DeleteAll();
            }
         }

         void ProcessDiagramHierObject(object item)
         {
         }

         void ProcessDocument(object item)
         {
            if (!(item is SourceDocument doc))
               return;
            //
            doc.ResetOwnerNetsForNetItems_Flattened();
            doc.ResetSheetSymbolLinkNames();
            doc.ChildDocuments.DeleteAll();
            doc.ParentDocuments.DeleteAll();
            doc.ParentSheetSymbols.DeleteAll();
            //
            doc.SheetSymbols.ForEach(ProcessSheetSymbol);
            doc.DiagramHierarchyObjects.ForEach(ProcessDiagramHierObject);
         }

         LogicalDocuments.ForEach(ProcessDocument);
      }

      /// <summary>
      /// Focuses the first node of the physical hierarchy tree, or does nothing when the tree has
      /// no handle.
      /// </summary>
      public void FocusCompiledTree()
      {
         IntPtr tree = fDelphiHelper.GetTreeView_PhysicalHierarchy();
         if (tree == IntPtr.Zero)
            return;
         //
         fDelphiHelper.GetTreeAdapter(tree)?.FocusNode(0);
      }

      /// <summary>
      /// Refreshes owned projects and the document structure, then writes the structure file.
      /// </summary>
      public void UpdateStructure()
      {
         string license = null;
         string context = null;

         UpdateOwnedProjects(true);
         UpdateDocumentStructure();
         // The file is written only for a real project with a server document whose file is not
         // owned by someone else; the free-documents project is never saved here.
         if (this != BasicUtils.TheWorkspace.FreeDocumentsProject && ServerDocument() != null)
            if (!FileOwnership.IsOwnedByOther(ServerDocument().GetFileName(), ref license, ref context))
            {
               Structure.SaveToFile();
            }
      }

      /// <summary>
      /// Begin and end calls nest: only the end call that brings the counter back to zero sends the
      /// project-structure notification, so inner pairs add no extra refreshes.
      /// </summary>
      public void BeginViewUpdate()
      {
         fViewUpdateCount++;
      }

      public void EndViewUpdate()
      {
         fViewUpdateCount--;
         if (fViewUpdateCount == 0)
         {
            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectStructure, this);
         }
      }

      /// <summary>
      /// Adds a document as a device sheet and returns it; a document already in this project is
      /// returned unchanged.
      /// </summary>
      public SourceDocument AddAsDeviceSheet(string documentPath, bool notifyModified = false)
      {
         SourceDocument doc = GetDocumentFromPath(documentPath);
         if (doc != null)
            return doc;

         SourceDocument result;
         // For this object kind, a document held by the free-documents project is moved over,
         // together with its harness file, rather than created anew.
         if (ObjectKind != RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project)
         {
            SourceDocument freeDocument = BasicUtils.TheWorkspace.FreeDocumentsProject.GetDocumentFromPath(documentPath);
            if (freeDocument != null)
            {
               BasicUtils.TheWorkspace.FreeDocumentsProject.RemoveDocumentAndAssociatedHarnessFile(freeDocument, true);
               LogicalDocuments.AddDeviceSheet(freeDocument);
               // set the project after the document has been added to the collection.               
               freeDocument.Project = this;
               AddHarnessDefinitionFileIfNecessary_DeviceSheet(freeDocument);
               // The moved document returns early after a loading notification, so it skips the
               // project-structure notification and the modified flag set below.
               BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.LoadingProjectDocument, null);
               return freeDocument;
            }
         }
         // A document created here can be null for an unrecognised type; harness handling and the
         // modified flag apply only when it exists.
         result = AddLogicalDocumentFromPath(documentPath, WS_BasicDeclarations.TDocumentMode.eDocumentMode_SourceDocument, true);
         if (result != null)
         {
            AddHarnessDefinitionFileIfNecessary_DeviceSheet(result);
            // Callers ask for notifyModified when the addition should mark the project changed and
            // refresh version-control status.
            if (notifyModified)
            {
               UpdateVCSStatuses();
               SetModified();
            }
         }
         BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectStructure, this);
         return result;
      }

      /// <summary>
      /// Removes each listed document from this project with its harness file, and moves any
      /// document still open in the client to the free-documents project if no open project holds
      /// it.
      /// </summary>
      public void DeleteDocumentList(List<SourceDocument> sourceDocumentList)
      {
         // The workspace form update is ended in a finally block, so a failing removal cannot
         // leave the form in update mode.
         BasicUtils.TheWorkspace.WorkspaceForm().BeginWorkspaceFormUpdate();
         try
         {
            for (int i = 0, to_ = sourceDocumentList.Count; i < to_; ++i)
            {
               SourceDocument document = sourceDocumentList[i];
               RemoveDocumentAndAssociatedHarnessFile(document, true);

               if (document.DocumentIsLoadedInClient())
               {
                  Project project = null;
                  // Only whether some open project still contains the path matters; the project
                  // found is not used further.
                  for (int j = 0, to_2 = BasicUtils.TheWorkspace.OpenProjectList.Count; j < to_2; ++j)
                  {
                     if (((Project)BasicUtils.TheWorkspace.OpenProjectList[j]).GetDocumentFromPath(document.FullPath) != null)
                     {
                        project = (Project)BasicUtils.TheWorkspace.OpenProjectList[j];
                     }  
                  }
                  if (project == null)
                  {
                      BasicUtils.TheWorkspace.FreeDocumentsProject.AddLogicalDocumentWithAssociatedHarnessFile(document);
                      BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectStructure, BasicUtils.TheWorkspace.FreeDocumentsProject);
                  }
               }
               else
               {
                  document = null;
               }
            }
         }
         finally
         {
            BasicUtils.TheWorkspace.WorkspaceForm().EndWorkspaceFormUpdate();
         }  
      }

      /// <summary>
      /// For every schematic document, adds its sibling file with the .Harness extension when that
      /// file exists on disk and is not already in the project, and notifies the user of each
      /// addition.
      /// </summary>
      public void EnsureHarnessFilesInProject() //virtual;
      {
         ConnectiveList documentList = new ConnectiveList();
         LogicalDocuments.GetAllDocuments(documentList);
         {
            int to_ = documentList.Count;
            for (int i = 0; i < to_; ++i)
            {
               SourceDocument document = (SourceDocument)documentList[i];
               if (StringUtils.SameText(document.DocumentKind(), "SCH"))
               {
                  // For a sheet at Folder/Board.SchDoc, the harness file looked for is
                  // Folder/Board.Harness.
                  string hdsFileName = Path.ChangeExtension(document.FullPath, ".Harness");
                  if ((DocumentHarnessDefinitions) GetDocumentFromPath(hdsFileName) == null)
                  {
                     if (File.Exists(hdsFileName))
                     {
                        AddSourceDocument(hdsFileName);
                        NotifyUserHarnessDocumentAddedRemoved(hdsFileName, true);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Harness instances are checked after compiling, so the check sees the freshly compiled
      /// document.
      /// </summary>
      private static void CompileDocument(SourceDocument sourceDocument)
      {
         sourceDocument.Compile();
         sourceDocument.CheckHarnessInstances();
      }
        
      /// <summary>
      /// Collects every schematic file in the managed sheets folder, the project's device sheet
      /// folders and the device sheet manager's folders; each entry is the file name with its full
      /// path as the object.
      /// </summary>
      private void GetAllDeviceSheetPathsWithDuplicates(DXP.TStringList aAllDeviceSheets)
      {
         // Sorted with duplicates ignored, so a folder reached from several sources is scanned
         // only once.
         TStringList sheetsDirList = new TStringList();
         sheetsDirList.Sorted = true;
         sheetsDirList.Duplicates = TDuplicates.dupIgnore;
         TStringList aAllSchDocPaths = new TStringList();
         //
         RtUtils.GetAllFolderPathsInFolder(GetManagedSheetsPath(), true, sheetsDirList);
         for (int i = 0, to_ = DeviceSheetFolders.Count; i < to_; ++i)
         {
            DeviceSheetFolder folder = (DeviceSheetFolder)DeviceSheetFolders[i];
            sheetsDirList.Add(folder.FolderPath);
            if (folder.IncludeSubFolders)
            {
               RtUtils.GetAllFolderPathsInFolder(folder.FolderPath, true, sheetsDirList);
            }
         }

         // Retrieve Device Sheets from Device Sheet Manager
         var dsm = EDP.Utils.GetDeviceSheetManager();
         // Without a device sheet manager only the managed and project folders are searched.
         if (dsm != null)
         {
            for (int i = 0, to_ = dsm.GetFoldersCount(); i < to_; ++i)
            {
               sheetsDirList.Add(dsm.GetFolders_FolderPath(i));
               if (dsm.GetFolders_SearchSubFolders(i))
               {
                  RtUtils.GetAllFolderPathsInFolder(dsm.GetFolders_FolderPath(i), true, sheetsDirList);
               }
            }
         }

         for (int j = 0, to_ = sheetsDirList.Count; j < to_; ++j)
         {
            aAllSchDocPaths.Clear();
            // Each folder is scanned without recursion, since its subfolders were already added to
            // the folder list.
            RtUtils.GetAllFilePathsInFolder(sheetsDirList[j], false, aAllSchDocPaths);
            for (int k = 0, to_2 = aAllSchDocPaths.Count; k < to_2; ++k)
            {
               if (GlobalVars.Client.IsDocumentOfKind(aAllSchDocPaths[k], "SCH"))
               {
                  string schFileName = Path.GetFileName(aAllSchDocPaths[k]);
                  // Files with the same name in different folders are all kept, each with its own
                  // path.
                  aAllDeviceSheets.AddObject(schFileName, aAllSchDocPaths[k]);
               }
            }
         }
         aAllSchDocPaths = null;
         sheetsDirList = null;
      }

      #endregion
   }
}
